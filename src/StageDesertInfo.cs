using UnityEngine;

/// <summary>
/// The desert stage's particle bursts. Each one is placed where a floor broke and emits there.
/// </summary>
public class StageDesertInfo : MonoBehaviour
{
    public static StageDesertInfo Instance;

    [SerializeField] private ParticleSystem ammo01Particle;
    [SerializeField] private ParticleSystem ammo02Particle;
    [SerializeField] private ParticleSystem cactus01Particle;
    [SerializeField] private ParticleSystem cactus02Particle;
    [SerializeField] private ParticleSystem cactus03Particle;
    [SerializeField] private ParticleSystem cobra01Particle;
    [SerializeField] private ParticleSystem cobra02Particle;
    [SerializeField] private ParticleSystem scorpion01Particle;
    [SerializeField] private ParticleSystem scorpion02Particle;
    [SerializeField] private ParticleSystem bossParticle;

    private void Awake()
    {
        Instance = this;
    }

    public void Ammo01Particle(Vector3 position, int count)
    {
        ammo01Particle.transform.position = position;
        ammo01Particle.Emit(count);
    }

    public void Ammo02Particle(Vector3 position, int count)
    {
        ammo02Particle.transform.position = position;
        ammo02Particle.Emit(count);
    }

    public void Cactus01Particle(Vector3 position, int count)
    {
        cactus01Particle.transform.position = position;
        cactus01Particle.Emit(count);
    }

    public void Cactus02Particle(Vector3 position, int count)
    {
        cactus02Particle.transform.position = position;
        cactus02Particle.Emit(count);
    }

    public void Cactus03Particle(Vector3 position, int count)
    {
        cactus03Particle.transform.position = position;
        cactus03Particle.Emit(count);
    }

    public void Cobra01Particle(Vector3 position, int count)
    {
        cobra01Particle.transform.position = position;
        cobra01Particle.Emit(count);
    }

    public void Cobra02Particle(Vector3 position, int count)
    {
        cobra02Particle.transform.position = position;
        cobra02Particle.Emit(count);
    }

    public void Scorpion01Particle(Vector3 position, int count)
    {
        scorpion01Particle.transform.position = position;
        scorpion01Particle.Emit(count);
    }

    public void Scorpion02Particle(Vector3 position, int count)
    {
        scorpion02Particle.transform.position = position;
        scorpion02Particle.Emit(count);
    }

    public void BossParticle(Vector3 position, int count)
    {
        bossParticle.transform.position = position;
        bossParticle.Emit(count);
    }
}
