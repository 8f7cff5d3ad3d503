// The engine's part, which the stand-in in stubs/ leaves out: builds a scene's objects in code, plays
// frames with the keys held in them, and prints what happened.
// Input: one frame a line, naming the KeyCodes held in it, separated by spaces; an empty line is a
// frame with no key. Example: printf 'DownArrow\n\nLeftArrow\n' | dotnet run -- SampleScene
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float frameTime = 1f / 60;
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "SampleScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
            foreach (GameObject o in SceneManager.objects)
            {
                platformScript platform = o.GetComponent<platformScript>();
                Console.WriteLine($"{o.name} {o.transform.position.x:0.###} {o.transform.position.y:0.###} {Turn(o.transform.rotation):0.###}"
                    + (platform == null ? "" : $" {platform.isActive} {o.GetComponent<Animator>().GetBool("active")}"));
            }
        }
    }

    // Engine scenes are not written: their objects are built here.
    public static void Load(string scene)
    {
        SceneManager.objects = new List<GameObject>();
        SceneManager.requested = null;
        started.Clear();
        switch (scene)
        {
            case "SampleScene":
                GameObject[] circles = Enumerable.Range(1, 4).Select(i => new GameObject("circle" + i)).ToArray();
                foreach (GameObject circle in circles)
                {
                    circle.AddComponent<platformScript>();
                    circle.AddComponent<Animator>();
                }
                controls c = new GameObject("controls").AddComponent<controls>();
                c.circle1 = circles[0];
                c.circle2 = circles[1];
                c.circle3 = circles[2];
                c.circle4 = circles[3];
                break;
            case "puzz2":
                Player().AddComponent<plmov>().box = Box();
                break;
            case "LastScene":
                Player().AddComponent<plmov2>().box = Box();
                new GameObject("LastC").AddComponent<LastC>();
                break;
            default:
                throw new ArgumentException("no scene " + scene);
        }
    }

    static GameObject Player()
    {
        GameObject player = new GameObject("player");
        player.AddComponent<Rigidbody2D>();
        return player;
    }

    // A blank placeholder for the box prefab, which is not itself in the scene.
    static GameObject Box()
    {
        GameObject box = new GameObject("box");
        SceneManager.objects.Remove(box);
        return box;
    }

    public static void Frame(params KeyCode[] keys)
    {
        Input.before = Input.held;
        Input.held = new HashSet<KeyCode>(keys);
        List<MonoBehaviour> behaviours = SceneManager.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Physics, with a mass of 1 and no gravity; time also passes for the waiting coroutines.
        foreach (GameObject o in SceneManager.objects)
        {
            Rigidbody2D body = o.GetComponent<Rigidbody2D>();
            if (body == null) continue;
            body.velocity = body.velocity + body.force * frameTime;
            body.force = Vector2.zero;
            o.transform.position.x += body.velocity.x * frameTime;
            o.transform.position.y += body.velocity.y * frameTime;
        }
        foreach (MonoBehaviour b in behaviours)
            foreach (IEnumerator routine in b.coroutines)
                if (routine.Current is WaitForSeconds wait) wait.seconds -= frameTime;

        foreach (MonoBehaviour b in behaviours)
            if (started.Add(b)) Call(b, "Start");
        foreach (MonoBehaviour b in behaviours)
            Call(b, "Update");
        foreach (MonoBehaviour b in behaviours)
            foreach (IEnumerator routine in b.coroutines.ToArray())
                if (!(routine.Current is WaitForSeconds wait && wait.seconds > 0.0001f) && !routine.MoveNext())
                    b.coroutines.Remove(routine);

        if (SceneManager.requested != null)
        {
            Console.WriteLine("scene " + SceneManager.requested);
            Load(SceneManager.requested);
        }
    }

    static void Call(MonoBehaviour b, string method) =>
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);

    // The turn about z in degrees, from -180 to 180.
    public static double Turn(Quaternion rotation) =>
        Math.IEEERemainder(2 * Math.Atan2(rotation.value.Z, rotation.value.W) * 180 / Math.PI, 360);
}
