using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the Unity host for the tests, as example/Program.cs does, and reads what the game keeps to itself.
/// </summary>
public static class Play
{
    public static T Field<T>(object owner, string name)
    {
        // Private fields of a base class are not seen through the derived type, so each type in
        // the chain is searched.
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (field != null)
            {
                return (T)field.GetValue(owner);
            }
        }
        // A renamed or missing field fails the test loudly.
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    /// <summary>
    /// The active T that the engine holds.
    /// </summary>
    public static T Find<T>()
    {
        List<GameObject> gameObjects = (List<GameObject>)typeof(Engine).GetField("sGameObjects", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // Single throws on zero or several active matches, so tests destroy what they leave
        // behind.
        return gameObjects.Where(gameObject => gameObject.activeSelf).Select(gameObject => gameObject.GetComponent<T>()).Single(component => component != null);
    }

    public static void Frames(int count, float deltaTime = 0.125f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    /// <summary>
    /// Changes the game state under GameInterface and plays frames until its loading panel is gone.
    /// </summary>
    public static MSLoadingPanel LoadScene(EGameState state, string sceneName)
    {
        Assert.NotNull(GameInterface.Instance);
        GameStateManager.Instance.ChangeGameState(state, sceneName);
        // The panel is read before the loop because the field is null once loading ends.
        MSLoadingPanel panel = Field<MSLoadingPanel>(GameSceneManager.Instance, "mLoadingPanel");
        // The cap of 500 frames (62.5 seconds of game time) stops a stuck load from hanging the
        // run.
        for (int i = 0; i < 500 && Field<MSLoadingPanel>(GameSceneManager.Instance, "mLoadingPanel") != null; i++)
        {
            Engine.Frame(0.125f);
        }
        Assert.Null(Field<MSLoadingPanel>(GameSceneManager.Instance, "mLoadingPanel"));
        return panel;
    }

    public static string Errors(Action action)
    {
        TextWriter error = Console.Error;
        StringWriter captured = new StringWriter();
        Console.SetError(captured);
        try
        {
            action();
        }
        finally
        {
            // The writer is restored even if the action throws. Only text written to Console.Error
            // is captured.
            Console.SetError(error);
        }
        return captured.ToString();
    }

    public static CarBase RunningCar(Vector3 position)
    {
        CarBase car = new GameObject("Car").AddComponent<CarBase>();
        car.transform.position = position;
        // The car is registered as the running role, so bosses and props measure against it.
        RoleService.Instance.SetRunningRole(car);
        return car;
    }
}
