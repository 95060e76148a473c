using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the console are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the example's scene for each test and records what it prints.</summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        UnityEngine.Random.InitState(3);
        Console.SetOut(output);
        DemoScene.Build();
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static T Get<T>(object target, string field)
    {
        for (var type = target.GetType(); ; type = type.BaseType)
        {
            var found = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (found != null) return (T)found.GetValue(target);
        }
    }

    /// <summary>Runs game time until the condition holds, for at most the given seconds.</summary>
    protected static void RunUntil(Func<bool> condition, float seconds = 10f)
    {
        float end = Time.time + seconds;
        while (!condition())
        {
            Assert.True(Time.time < end, "the game never got there");
            Engine.Step();
        }
    }

    public void Dispose() => Console.SetOut(console);
}
