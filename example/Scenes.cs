// The host's build list: each scene made from the game's own classes with blank placeholder art and
// sounds (names only), holding the values that its inspector would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Every sound made, for the host's look.
    /// </summary>
    public static readonly List<AudioSource> sounds = new List<AudioSource>();

    /// <summary>
    /// Position is the build index: menu 0, options 1, defeat 2, then levels 3 to 10 in this order.
    /// The options buttons and the tests rely on these numbers.
    /// </summary>
    private static readonly Action[] builders = { menu, options, defeat, assign, phoneZombie, princess, duckFace, fame, assignSeveral, stormtrooper, orcKiller };

    public static void register()
    {
        // Every scene gets a camera at z -10 before its own objects, and is reported only once all
        // are built. The index comes from Select, so each lambda keeps its own.
        SceneManager.buildList = builders.Select((build, index) => (Action)(() => {
            thing("camera", 0, 0, -10).AddComponent<Camera>();
            build();
            Host.loaded(index);
        })).ToArray();
    }

    static void menu()
    {
        new GameObject("main menu").AddComponent<MainMenu>().clickSound = sound("click");
    }

    static void options()
    {
        menu();
        // The playable build indices; fame (7) gets no button.
        foreach (int index in new[] { 3, 4, 5, 6, 8, 9, 10 })
        {
            new GameObject("level " + index).AddComponent<Level>().levelIndex = index;
        }
    }

    static void defeat()
    {
        var bar = new GameObject("health bar").AddComponent<HealthBar>();
        // Four hidden hearts at x = i * 2 - 3, that is -3, -1, 1 and 3.
        bar.hearths = Enumerable.Range(0, 4).Select(i => hidden(thing("heart " + i, i * 2 - 3, 0, 0, "heart"))).ToArray();
        bar.dissappearingHearthAnim = prefab("disappearing heart", "heart fading");
    }

    static void assign()
    {
        // Built hidden; its instruction activates it once shown long enough.
        var level = hidden(new GameObject("assign"));
        instruction(level, "give the right thing");
        var game = level.AddComponent<AssigniatorBetter>();
        game.persons = persons();
        game.personSpawnpoint = thing("person spawn", 0, 2).transform;
        game.thingsSpawnPoints = new[] { -4, 0, 4 }.Select(x => thing("thing spawn", x, -3).transform).ToArray();
        game.thingsBlack = things(1, "Black");
        game.thingsBlonde = things(2, "Blonde");
        game.thingsAsian = things(3, "Asian");
        game.failSound = sound("fail");
        game.explosionTimer = bombTimer();
    }

    static void phoneZombie()
    {
        var walker = hidden(box(thing("walker", 0, 0, 0, "walker"), 1, 2, 1, false));
        instruction(walker, "don't bump into anyone");
        var zombie = walker.AddComponent<PhoneZombie>();
        zombie.forwardSpeed = 6;
        zombie.sideSpeed = 6;
        // Children of the walker, 12 ahead of it and 8 to either side, so the spawn span moves
        // with it.
        zombie.spawnFrom = child(walker, thing("spawn from", -8, 0, 12));
        zombie.spawnTo = child(walker, thing("spawn to", 8, 0, 12));
        zombie.enemies = new[] { "texter", "selfie taker" }.Select(name => {
            // Passers-by are triggers while the walker's own box is solid.
            var passerBy = box(prefab(name, name), 1, 2, 1, true);
            passerBy.tag = "Streetwalker";
            passerBy.AddComponent<Enemy>();
            return passerBy;
        }).ToArray();
        zombie.failSound = sound("fail");
    }

    static void princess()
    {
        var guy = hidden(box(thing("player guy", 0, 0, 0, "standing right"), 1, 2, 1, false));
        instruction(guy, "save the princess");
        var save = guy.AddComponent<PrincessSave>();
        // This source is made here rather than by sound(), so it is listed by hand for look to
        // count.
        sounds.Add(guy.AddComponent<AudioSource>());
        var feet = guy.AddComponent<PlayerMoveFeet>();
        var steps = sprites("standing left", "standing right", "step left", "step left 2", "step right", "step right 2");
        (feet.standingLeft, feet.standingRight, feet.stepLeft, feet.stepLeft2, feet.stepRight, feet.stepRight2) = (steps[0], steps[1], steps[2], steps[3], steps[4], steps[5]);
        feet.stepSounds = new[] { sound("step 1"), sound("step 2") };
        save.playerGuy = guy;
        save.playerSpeed = 9;
        save.leftPrince = hidden(thing("prince", -6, 0, 0, "prince"));
        save.leftPrincess = hidden(thing("princess", -6, 0, 0, "princess"));
        save.rightPrince = hidden(thing("prince", 6, 0, 0, "prince"));
        save.rightPrincess = hidden(thing("princess", 6, 0, 0, "princess"));
        // The triggers at x -5 and 5 sit just inside the couples at -6 and 6.
        save.leftTrigger = box(thing("left trigger", -5, 0), 1, 4, 1, true);
        save.leftTrigger.tag = "LeftTrigger";
        save.rightTrigger = box(thing("right trigger", 5, 0), 1, 4, 1, true);
        save.rightTrigger.tag = "RightTrigger";
        // Starts well below the view, at y -15.
        save.cutScene = thing("cutscene", 0, -15, -2, "cutscene");
        save.explosionTimer = bombTimer();
        save.failSound = sound("fail");
    }

    static void duckFace()
    {
        var face = hidden(thing("duck face", 0, 0, 0, "face 0"));
        instruction(face, "make a duck face photo");
        var duck = face.AddComponent<DuckFace>();
        duck.animatedSprites = sprites("face 0", "face 1", "face 2", "face 3");
        duck.duckPhoto = sprites("duck photo")[0];
        duck.sparkles = hidden(thing("sparkles", 0, 0, -1, "sparkles")).GetComponent<SpriteRenderer>();
        // Four chances, as many as there are animatedSprites.
        duck.switchChances = new[] { 0.6f, 0.5f, 0.5f, 0.4f };
        // A child of the face, so it stays hidden until the face is activated.
        var thumb = child(face, thing("thumb", 3, -3, -1, "shutter 0")).gameObject.AddComponent<ThumbTroller>();
        thumb.animationSprites = sprites("shutter 0", "shutter 1", "shutter 2", "shutter 3");
        thumb.animationSpeed = 10;
        thumb.mainFace = duck;
        thumb.failSound = sound("fail");
        duck.thumbi = thumb;
    }

    static void fame()
    {
        thing("fame", 0, 0, 0, "fame").AddComponent<QQScene>().speed = 0.1f;
    }

    static void assignSeveral()
    {
        var game = new GameObject("assign several").AddComponent<Assigniator>();
        game.persons = persons();
        game.thingsBlack = things(1, "Black");
        game.thingsBlonde = things(2, "Blonde");
        game.thingsAsian = things(3, "Asian");
        game.spawnPersonsFrom = thing("persons from", -5, 2).transform;
        game.spawnPersonsTo = thing("persons to", 5, 2).transform;
        // Six spawn points at x = i * 2 - 5, that is -5, -3, -1, 1, 3 and 5.
        game.thingSpawnPoints = Enumerable.Range(0, 6).Select(i => thing("thing spawn", i * 2 - 5, -3).AddComponent<ThingSpawnPoint>()).ToArray();
    }

    static void stormtrooper()
    {
        var trooper = thing("stormtrooper", 0, -4, 0, "stormtrooper").AddComponent<Stormtrooper>();
        trooper.gun = gun(trooper.gameObject);
        trooper.bullet = bullet<BulletTrooper>();
        trooper.shootPower = 600;
        trooper.moveStrength = 0.1f;
        // Matches the yodi position below, (3, 2, 0).
        trooper.yodiScreenPos = new Vector3(3, 2, 0);
        box(thing("yodi", 3, 2, 0, "yodi"), 1, 1, 1, false).tag = "Yodi";
        // One unit deep at z 5, so its front face is at z 4.5.
        box(thing("backdrop", 0, 0, 5, "stars"), 40, 30, 1, false);
    }

    static void orcKiller()
    {
        var killer = thing("orc killer", 0, -4, 0, "orc killer").AddComponent<OrcKiller>();
        killer.gun = gun(killer.gameObject);
        killer.bullet = bullet<KillBullet>();
        killer.shootPower = 600;
        box(thing("backdrop", 0, 0, 5, "orcs"), 40, 30, 1, false);
    }

    /// <summary>
    /// Shown until its showTime is over, then it activates the level.
    /// </summary>
    static void instruction(GameObject level, string text)
    {
        // Text at z -5 in front of its frame at z -4, both in front of the level; the frame goes
        // when the instruction does.
        var instruction = thing("instruction", 0, 0, -5, text).AddComponent<Instruction>();
        instruction.levelObject = level;
        instruction.alsoKill = thing("instruction frame", 0, 0, -4, "frame");
    }

    static GameObject[] persons()
    {
        return new[] { "Black", "Blonde", "Asian" }.Select((look, i) => {
            var person = box(prefab(look + " person", look + " normal"), 2, 3, 6, true).AddComponent<Person>();
            // Black 1, Blonde 2, Asian 3, matching the fitting each scene passes to things().
            person.fitting = i + 1;
            person.personSpriteNormal = prefab(look + " normal", look + " normal");
            person.personSpriteHappy = prefab(look + " happy", look + " happy");
            person.personSpriteHappy2 = prefab(look + " happy2", look + " happy2");
            person.personSpriteSad = prefab(look + " sad", look + " sad");
            return person.gameObject;
        }).ToArray();
    }

    /// <summary>
    /// Two things that fit the look: one leaves a given state, the other makes the person happy2.
    /// </summary>
    static GameObject[] things(int fitting, string look)
    {
        return new[] { " gift", " treat" }.Select(kind => {
            var thing = box(prefab(look + kind, look + kind), 1, 1, 1, false).AddComponent<AssignObject>();
            thing.fitting = fitting;
            // Only the gift has a given state; the treat leaves goodState null.
            thing.goodState = kind == " gift" ? prefab(look + " gift given", look + " gift given") : null;
            thing.triggerHappyState2 = kind == " treat";
            return thing.gameObject;
        }).ToArray();
    }

    static GameObject bombTimer()
    {
        var timer = prefab("bomb timer", "bomb").AddComponent<BombTimer>();
        timer.burnDownAnim = prefab("burning fuse", "fuse");
        timer.explosionAnim = prefab("explosion", "explosion");
        return timer.gameObject;
    }

    /// <summary>
    /// A child of the shooter whose up points along the shooter's forward.
    /// </summary>
    static GameObject gun(GameObject shooter)
    {
        // Placed where both shooters stand, (0, -4, 0), so once parented it sits at the shooter's
        // origin.
        var gun = thing("gun", 0, -4, 0, "gun");
        // 90 degrees about x turns up (0, 1, 0) into forward (0, 0, 1).
        gun.transform.rotation = Quaternion.AngleAxis(90, Vector3.right);
        return child(shooter, gun).gameObject;
    }

    static GameObject bullet<T>() where T : MonoBehaviour, new()
    {
        var bullet = box(prefab("bullet", "bullet"), 0.3f, 0.3f, 0.3f, false);
        bullet.AddComponent<T>();
        bullet.AddComponent<Rigidbody>();
        return bullet;
    }

    static GameObject thing(string name, float x, float y, float z = 0, string sprite = null)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, z);
        return withSprite(thing, sprite);
    }

    static GameObject prefab(string name, string sprite) => withSprite(Engine.Prefab(name), sprite);

    static GameObject withSprite(GameObject thing, string sprite)
    {
        if (sprite != null)
        {
            // With no sprite name the object gets no SpriteRenderer at all.
            thing.AddComponent<SpriteRenderer>().sprite = sprites(sprite)[0];
        }
        return thing;
    }

    /// <summary>
    /// Placeholders carry only a name. Each call makes new objects, so equal names do not mean the
    /// same Sprite.
    /// </summary>
    static Sprite[] sprites(params string[] names) => names.Select(name => new Sprite { name = name }).ToArray();

    static GameObject box(GameObject thing, float width, float height, float depth, bool isTrigger)
    {
        var collider = thing.AddComponent<Collider>();
        collider.size = new Vector3(width, height, depth);
        collider.isTrigger = isTrigger;
        return thing;
    }

    static GameObject hidden(GameObject thing)
    {
        thing.SetActive(false);
        return thing;
    }

    static Transform child(GameObject parent, GameObject child)
    {
        child.transform.parent = parent.transform;
        return child.transform;
    }

    static AudioSource sound(string name)
    {
        var sound = new GameObject(name + " sound").AddComponent<AudioSource>();
        // Every sound made here is listed so that look can report its plays.
        sounds.Add(sound);
        return sound;
    }
}
