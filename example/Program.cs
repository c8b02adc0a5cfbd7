/*
 * Runs the game from the command line: the first argument picks the starting build index, standard
 * input supplies one line of held keys per frame, and standard output receives one line per frame.
 * Scenes.Load is the callback the player uses each time a scene is requested. It builds that
 * scene's objects from code, and Level wires up the playable level. Set fills private script
 * fields through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// With no argument the run starts at index 0 (Intro); an argument that is not an integer makes
// int.Parse throw before anything runs.
Player.Run(Scenes.Load, args.Length > 0 ? int.Parse(args[0]) : 0, Console.In, Console.Out);

// The host's part: the scenes in build order, laid out as the editor would.
public static class Scenes
{
    public static void Load(int index)
    {
        // An index outside 0–4 matches no case, so the loaded scene stays empty.
        switch (index)
        {
            case 0: New("Intro").AddComponent<cinema>(); break;
            case 1: New("Menu").AddComponent<scr>(); break;
            case 2: New("Cinematica").AddComponent<cinematica>(); break;
            case 3: Level(); break;
            case 4: New("Retorno").AddComponent<retorno>(); break;
        }
    }

    static void Level()
    {
        var ground = New("Suelo", 10, -0.5f);
        // Layer 8 must agree with the hero's mask 1 << 8 = 256: the cast checks (256 >> 8 & 1) =
        // 1, so only boxes on this layer count as ground.
        ground.layer = 8;
        Box(ground, 60, 1, false);
        var hero = New("Hero", 0, 0.5f, "Player");
        hero.AddComponent<Hero>().GroundLayer = 1 << 8;
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<SpriteRenderer>();
        Box(hero, 1, 1, false);
        Set(hero.AddComponent<vidaCont>(), "vidaText", Label("Vidas", 100));
        Set(hero.AddComponent<jeringaCont>(), "jeringaText", Label("Jeringas", 0));
        var view = New("Main Camera").AddComponent<camera>();
        (view.Hero, view.minimo, view.maximo, view.suavizado) = (hero, new(0, 0), new(10, 2), 0.3f);
        var jeringa = New("Jeringa", 3, 0.5f, "Jeringa");
        jeringa.AddComponent<jeringaCollect>();
        jeringa.AddComponent<SpriteRenderer>();
        Box(jeringa, 0.5f, 0.5f, true);
        var brillo = New("Brillo", 3, 0.5f);
        brillo.AddComponent<SpriteRenderer>();
        // The glow starts inactive under the syringe, so it is neither drawn nor updated until
        // enabled, and removing the syringe removes it too.
        brillo.transform.SetParent(jeringa.transform);
        brillo.SetActive(false);
        Virus<virus1>(new(7, 0.5f), new(9, 0.5f));
        Virus<virus2>(new(11, 2.5f), new(11, 4.5f));
        Box(New("Fin", 16, 1, "fin"), 1, 2, true);
        New("MenuManager").AddComponent<MenuManager>();
    }

    static GameObject New(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static void Box(GameObject obj, float width, float height, bool trigger)
    {
        var box = obj.AddComponent<BoxCollider2D>();
        (box.size, box.isTrigger) = (new(width, height), trigger);
    }

    static Text Label(string name, int value)
    {
        var label = New(name).AddComponent<Text>();
        label.text = $"{name}: {value}";
        return label;
    }

    static void Virus<T>(Vector2 from, Vector2 to) where T : Component, new()
    {
        // The object is named after the script type, so GameObject.Find("virus1") locates it.
        var virus = New(typeof(T).Name, from.x, from.y, "Enemy");
        virus.AddComponent<SpriteRenderer>();
        Box(virus, 0.8f, 0.8f, true);
        var script = virus.AddComponent<T>();
        Set(script, "speed", 2f);
        Set(script, "distanciaMinima", 0.05f);
        Set(script, "puntosMovimiento", new[] { New("Punto", from.x, from.y).transform, New("Punto", to.x, to.y).transform });
    }

    /// <summary>
    /// The field must be a private instance field with this exact name; otherwise GetField returns
    /// null and the call throws.
    /// </summary>
    static void Set(Component script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
