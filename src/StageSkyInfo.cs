using UnityEngine;

namespace Coffee.SlimeGameProject
{
    /// <summary>
    /// The sky stage's particle bursts. Each one is placed where a floor broke and emits there.
    /// </summary>
    public class StageSkyInfo : MonoBehaviour
    {
        public static StageSkyInfo Instance;

        [SerializeField] private ParticleSystem bird01Particle;
        [SerializeField] private ParticleSystem bird02Particle;
        [SerializeField] private ParticleSystem cloud01Particle;
        [SerializeField] private ParticleSystem cloud02Particle;
        [SerializeField] private ParticleSystem cloud03Particle;
        [SerializeField] private ParticleSystem rocket01Particle;
        [SerializeField] private ParticleSystem rocket02Particle;
        [SerializeField] private ParticleSystem wingSlime01Particle;
        [SerializeField] private ParticleSystem wingSlime02Particle;
        [SerializeField] private ParticleSystem bossParticle;

        private void Awake()
        {
            Instance = this;
        }

        public void Bird01Particle(Vector3 position, int count)
        {
            bird01Particle.transform.position = position;
            bird01Particle.Emit(count);
        }

        public void Bird02Particle(Vector3 position, int count)
        {
            bird02Particle.transform.position = position;
            bird02Particle.Emit(count);
        }

        public void Cloud01Particle(Vector3 position, int count)
        {
            cloud01Particle.transform.position = position;
            cloud01Particle.Emit(count);
        }

        public void Cloud02Particle(Vector3 position, int count)
        {
            cloud02Particle.transform.position = position;
            cloud02Particle.Emit(count);
        }

        public void Cloud03Particle(Vector3 position, int count)
        {
            cloud03Particle.transform.position = position;
            cloud03Particle.Emit(count);
        }

        public void Rocket01Particle(Vector3 position, int count)
        {
            rocket01Particle.transform.position = position;
            rocket01Particle.Emit(count);
        }

        public void Rocket02Particle(Vector3 position, int count)
        {
            rocket02Particle.transform.position = position;
            rocket02Particle.Emit(count);
        }

        public void WingSlime01Particle(Vector3 position, int count)
        {
            wingSlime01Particle.transform.position = position;
            wingSlime01Particle.Emit(count);
        }

        public void WingSlime02Particle(Vector3 position, int count)
        {
            wingSlime02Particle.transform.position = position;
            wingSlime02Particle.Emit(count);
        }

        public void BossParticle(Vector3 position, int count)
        {
            bossParticle.transform.position = position;
            bossParticle.Emit(count);
        }
    }
}
