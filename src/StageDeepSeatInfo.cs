using UnityEngine;

namespace Coffee.SlimeGameProject
{
    /// <summary>
    /// The deep-sea stage's particle bursts. Each one is placed where a floor broke and emits there.
    /// </summary>
    public class StageDeepSeatInfo : MonoBehaviour
    {
        public static StageDeepSeatInfo Instance;

        [SerializeField] private ParticleSystem fish01Particle;
        [SerializeField] private ParticleSystem fish02Particle;
        [SerializeField] private ParticleSystem fish03Particle;
        [SerializeField] private ParticleSystem fugu01Particle;
        [SerializeField] private ParticleSystem fugu02Particle;
        [SerializeField] private ParticleSystem squid01Particle;
        [SerializeField] private ParticleSystem squid02Particle;
        [SerializeField] private ParticleSystem whale01Particle;
        [SerializeField] private ParticleSystem whale02Particle;
        [SerializeField] private ParticleSystem bossParticle;

        private void Awake()
        {
            Instance = this;
        }

        public void Fish01Particle(Vector3 position, int count)
        {
            fish01Particle.transform.position = position;
            fish01Particle.Emit(count);
        }

        public void Fish02Particle(Vector3 position, int count)
        {
            fish02Particle.transform.position = position;
            fish02Particle.Emit(count);
        }

        public void Fish03Particle(Vector3 position, int count)
        {
            fish03Particle.transform.position = position;
            fish03Particle.Emit(count);
        }

        public void Fugu01Particle(Vector3 position, int count)
        {
            fugu01Particle.transform.position = position;
            fugu01Particle.Emit(count);
        }

        public void Fugu02Particle(Vector3 position, int count)
        {
            fugu02Particle.transform.position = position;
            fugu02Particle.Emit(count);
        }

        public void Squid01Particle(Vector3 position, int count)
        {
            squid01Particle.transform.position = position;
            squid01Particle.Emit(count);
        }

        public void Squid02Particle(Vector3 position, int count)
        {
            squid02Particle.transform.position = position;
            squid02Particle.Emit(count);
        }

        public void Whale01Particle(Vector3 position, int count)
        {
            whale01Particle.transform.position = position;
            whale01Particle.Emit(count);
        }

        public void Whale02Particle(Vector3 position, int count)
        {
            whale02Particle.transform.position = position;
            whale02Particle.Emit(count);
        }

        public void BossParticle(Vector3 position, int count)
        {
            bossParticle.transform.position = position;
            bossParticle.Emit(count);
        }
    }
}
