using UnityEngine;

/// <summary>
/// The steampunk stage's particle bursts. Each one is placed where a floor broke and emits there.
/// </summary>
public class StageSteamPunkInfo : MonoBehaviour
{
    public static StageSteamPunkInfo Instance;

    [SerializeField] private ParticleSystem type01Particle;
    [SerializeField] private ParticleSystem type01Particle2;
    [SerializeField] private ParticleSystem type02Particle;
    [SerializeField] private ParticleSystem type02Particle2;
    [SerializeField] private ParticleSystem type03Particle;
    [SerializeField] private ParticleSystem type03Particle2;
    [SerializeField] private ParticleSystem level01Particle;
    [SerializeField] private ParticleSystem level02Particle;
    [SerializeField] private ParticleSystem level03Particle;

    private void Awake()
    {
        Instance = this;
    }

    public void Type01Particle(Vector3 position, int count)
    {
        type01Particle.transform.position = position;
        type01Particle.Emit(count);
    }

    public void Type01Particle2(Vector3 position, int count)
    {
        type01Particle2.transform.position = position;
        type01Particle2.Emit(count);
    }

    public void Type02Particle(Vector3 position, int count)
    {
        type02Particle.transform.position = position;
        type02Particle.Emit(count);
    }

    public void Type02Particle2(Vector3 position, int count)
    {
        type02Particle2.transform.position = position;
        type02Particle2.Emit(count);
    }

    public void Type03Particle(Vector3 position, int count)
    {
        type03Particle.transform.position = position;
        type03Particle.Emit(count);
    }

    public void Type03Particle2(Vector3 position, int count)
    {
        type03Particle2.transform.position = position;
        type03Particle2.Emit(count);
    }

    public void Level01Particle(Vector3 position, int count)
    {
        level01Particle.transform.position = position;
        level01Particle.Emit(count);
    }

    public void Level02Particle(Vector3 position, int count)
    {
        level02Particle.transform.position = position;
        level02Particle.Emit(count);
    }

    public void Level03Particle(Vector3 position, int count)
    {
        level03Particle.transform.position = position;
        level03Particle.Emit(count);
    }
}
