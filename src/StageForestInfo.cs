using UnityEngine;

namespace Coffee.SlimeGameProject
{
    /// <summary>
    /// The forest stage's particle bursts. Each one is placed where a floor broke and emits there.
    /// </summary>
    public class StageForestInfo : MonoBehaviour
    {
        public static StageForestInfo Instance;

        [SerializeField] private ParticleSystem woodParticle;
        [SerializeField] private ParticleSystem woodParticle2;
        [SerializeField] private ParticleSystem woodParticle3;

        private void Awake()
        {
            Instance = this;
        }

        public void WoodParticle(Vector3 position, int count)
        {
            woodParticle.transform.position = position;
            woodParticle.Emit(count);
        }

        public void WoodParticle2(Vector3 position, int count)
        {
            woodParticle2.transform.position = position;
            woodParticle2.Emit(count);
        }

        public void WoodParticle3(Vector3 position, int count)
        {
            woodParticle3.transform.position = position;
            woodParticle3.Emit(count);
        }
    }
}
