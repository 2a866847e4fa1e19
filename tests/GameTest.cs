// Each test starts as a fresh run of the game: static flags at their defaults, an empty scene,
// default input and network, and a fixed random seed.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        foreach (Type type in typeof(Text).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsInitOnly && !field.IsLiteral && !type.IsGenericTypeDefinition)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Player.Clear();
        Application.hasQuit = false;
        Application.loadedLevelName = "";
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Input.mouseButton = false;
        Input.mouseX = 0;
        Input.touches = new Touch[0];
        ShareREC.Recorder.Stop();
        ShareREC.Recorder.profileOpened = 0;
        UnityEngine.Random.InitState(1);
    }

    // Runs frames until the condition holds, at most the given seconds; true if it held.
    protected static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            if (condition())
                return true;
            Player.Frame();
        }
        return condition();
    }
}
