/*
 * Gives every test a fresh game: the constructor points CARGAME_DATA at a unique temporary folder
 * and restores every static field from a deep copy taken before the first reset. Start builds a
 * Host that writes to one shared StringWriter and feeds it command strings. The query helpers read
 * UI components of objects found by path, and Sent and Forget search and clear that output.
 * Restart resets the statics but keeps the folder, so a test can check what the game saved. Tests
 * run one at a time because they all share these statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game from a clean state, with its save in a folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected StringWriter output = new StringWriter();
    protected Host host;
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "cargame-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("CARGAME_DATA", saveFolder);
        Reset();
    }

    /// <summary>Every static of the game and the stand-ins as it was before the first test.</summary>
    static readonly Dictionary<FieldInfo, object> launch = typeof(GlobalVariable).Assembly.GetTypes().Concat(typeof(PlayerLoop).Assembly.GetTypes())
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly && field.FieldType != typeof(System.Random))
        .ToDictionary(field => field, field => Copy(field.GetValue(null)));

    /// <summary>
    /// Makes a deep copy. Strings, delegates and value types are returned as they are, and arrays
    /// are cloned element by element. Lists and dictionaries are rebuilt through their
    /// parameterless constructor. Any other object is created without running a constructor, and
    /// each of its instance fields, down through its base types, is copied in turn.
    /// </summary>
    static object Copy(object value)
    {
        if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
            return value;
        if (value is Array)
        {
            Array array = (Array)((Array)value).Clone();
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Copy(array.GetValue(i)), i);
            return array;
        }
        if (value is IList || value is IDictionary)
        {
            object collection = Activator.CreateInstance(value.GetType());
            if (value is IList)
                foreach (object item in (IList)value)
                    ((IList)collection).Add(Copy(item));
            else
                foreach (DictionaryEntry entry in (IDictionary)value)
                    ((IDictionary)collection).Add(entry.Key, Copy(entry.Value));
            return collection;
        }
        object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
        for (Type type = value.GetType(); type != null; type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                field.SetValue(copy, Copy(field.GetValue(value)));
        return copy;
    }

    /// <summary>The statics as at a fresh launch; the save on disk stays.</summary>
    protected static void Reset()
    {
        // Copying again on each reset leaves the snapshot untouched when a test changes a list or
        // object it was handed.
        foreach (KeyValuePair<FieldInfo, object> pair in launch)
            pair.Key.SetValue(null, Copy(pair.Value));
    }

    /// <summary>Launches the game (again) and runs the commands.</summary>
    protected void Start(params string[] commands)
    {
        host = new Host(output);
        Do(commands);
    }

    protected void Restart(params string[] commands)
    {
        Reset();
        Start(commands);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
            host.Command(command);
    }

    protected static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    protected static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    protected static string Sprite(string path)
    {
        return Find(path).GetComponent<UISprite>().spriteName;
    }

    protected static bool Active(string path)
    {
        return Find(path).activeSelf;
    }

    /// <summary>Whether the game sent that event since the last call, as the host prints it.</summary>
    protected bool Sent(string line)
    {
        // For example, Sent("stage_unlock  from StageUI") matches the printed line "event
        // stage_unlock  from StageUI". The trailing newline stops the text from matching just the
        // start of a longer line.
        return output.ToString().Contains("event " + line + "\n");
    }

    protected void Forget()
    {
        // Clearing the buffer makes a later Sent see only the events sent after this call.
        output.GetStringBuilder().Clear();
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder))
            Directory.Delete(saveFolder, true);
    }
}
