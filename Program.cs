// The start: does the editor's part (the prefabs and the Title, Playground and Score scenes, built in
// code) and the player's (loads Title, plays one typed command a line, prints what the screen shows).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static T Add<T>(string name, float x = 0) where T : Component, new()
    {
        var o = new GameObject(name);
        o.transform.position = new Vector2(x, 0);
        return o.AddComponent<T>();
    }
    static void Body(Component c, bool isTrigger)
    {
        c.gameObject.AddComponent<Rigidbody2D>();
        c.gameObject.AddComponent<SpriteRenderer>();
        c.gameObject.AddComponent<Collider2D>().isTrigger = isTrigger;
    }
    static void Scores()
    {
        var t = Add<toplay>("toplay");
        t.showscore = Add<Text>("showscore");
        t.highscore = Add<Text>("highscore");
    }

    public static void Build()
    {
        var sprites = staticScript.all_trait.Select(t => new Sprite { name = t }).ToArray();
        var hero = Add<heromove>("hero");
        hero.trait_sprite = sprites;
        Body(hero, false);
        var enemy = Add<enemymove>("enemy");
        enemy.trait_sprite = sprites;
        enemy.spawnpoint = Add<Component>("spawnpoint", -8).gameObject;
        Body(enemy, true);
        Engine.scenes["Title"] = () =>
        {
            Scores();
            var button = Add<buttonScript>("button");
            button.imageDisplay = Add<RawImage>("image").gameObject;
            button.image = new Texture { name = "title" };
        };
        Engine.scenes["Score"] = Scores;
        Engine.scenes["Playground"] = () =>
        {
            Add<controllerScript>("controller", -8).heroPrefab = hero.gameObject;
            Add<enemyScript>("spawner", 8).enemyPrefab = enemy.gameObject;
            Add<Collider2D>("wall", 10);
            Add<gameflowScript>("gameflow").score = Add<Text>("score");
            var panel = Add<Text>("panel");
            panel.text = "paused";
            Add<pauseScript>("pause").pauseUI = panel.gameObject;
        };
    }

    // The scene's name, then each active Text, the displayed image and each sprite with its x.
    public static string Screen() => string.Join(" | ", Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).Select(c => c switch
    {
        Text t => t.text,
        RawImage r => r.texture?.name,
        SpriteRenderer s when s.sprite != null => s.sprite.name + " " + s.transform.position.x.ToString("0.0"),
        _ => null
    }).Where(s => s != null).Prepend(Engine.scene));

    // A key is down for one frame; wait plays 50 frames a second; any other word is a button.
    public static void Run(string command)
    {
        var words = command.Trim().Split(' ');
        if (words[0] == "wait")
            for (var i = (int)Math.Round(float.Parse(words[1]) * 50); i > 0; i--) Engine.Frame(0.02f);
        else if (new[] { "right", "down", "left", "up", "escape" }.Contains(words[0])) Engine.Frame(0.02f, words[0]);
        else
        {
            foreach (var o in Engine.objects.Where(o => o.activeSelf).ToList()) o.SendMessage(words[0]);
            if (Engine.loading != null) Engine.Frame(0.02f);
        }
    }

    public static void Main()
    {
        Build();
        SceneManager.LoadScene("Title");
        Engine.Frame(0.02f);
        Console.WriteLine(Screen());
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null; Console.WriteLine(Screen())) Run(line);
    }
}
