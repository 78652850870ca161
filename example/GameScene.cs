/*
 * Builds the whole scene in one call: a MainObj holding MainScript, the ground, four players, the
 * ball with its ballStart and powerUps_ components, the sound sources, goals, launchers, zones,
 * two cameras, the crowd, the traffic and the outfit menu. The players are created before the
 * ball, launchers, zones and cameras because those components are handed direct references to
 * them, and MainScript is created first so that effectControllerBall can be given it. The small
 * helpers do the repeated work: At places a root object, Child parents and tags one, and Inactive
 * switches one off. Program and the scripts reach these objects later by name or by tag, so those
 * strings must stay as written.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of loading the game's scene: builds every object that the scripts look up by
/// name or tag, with its components and inspector values. Sprites and clips are blank named
/// placeholders. The tests build their scene with it too.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        // MainObj is looked up by this name when Start is pressed, so MainScript must stay on it.
        GameObject main = new GameObject("MainObj");
        MainScript m = main.AddComponent<MainScript>();
        m.cpuMode = true;
        m.powerUps = true;
        m.canGoal = true;
        // Both panels begin switched off.
        m.settingsPanel = Inactive(new GameObject("SettingsPanel"));
        m.takenObj = Inactive(new GameObject("powerUpTakenEffect"));

        // Program delivers the ball's ground contact to the object found by the name Ground, and
        // this object carries the tag Ground as well.
        new GameObject("Ground") { tag = "Ground" };

        // The arguments are the name, the tag of the body parts, the prefix of the outfit tags and
        // the jump force. The "1" players get 8800 and the "2" players 7600. Blue stands at
        // negative Z and red at positive Z.
        GameObject blue1 = Player("BluePlayer1", "player1_1", "blue1", 8800f, new Vector3(0f, 1f, -6f));
        GameObject blue2 = Player("BluePlayer2", "player1_2", "blue2", 7600f, new Vector3(0f, 1f, -2f));
        GameObject red1 = Player("RedPlayer1", "player2_1", "red1", 8800f, new Vector3(0f, 1f, 6f));
        GameObject red2 = Player("RedPlayer2", "player2_2", "red2", 7600f, new Vector3(0f, 1f, 2f));

        GameObject ball = new GameObject("SoccerBall");
        ball.transform.position = new Vector3(0.2f, 5f, 0f);
        // A uniform scale; Program reports its x value as the ball's scale after each power-up.
        ball.transform.localScale = new Vector3(3.883084f, 3.883084f, 3.883084f);
        ball.AddComponent<Rigidbody>().mass = 1.55f;
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<Collider>();
        // Top is parented at the ball's own origin and left untagged.
        Child(ball, "Top", "Untagged");
        ballStart b = ball.AddComponent<ballStart>();
        // The shadow is a separate root object, not a child of the ball.
        b._ballShadow = new GameObject("BallShadow").transform;
        b.blue1 = blue1;
        b.blue2 = blue2;
        b.red1 = red1;
        b.red2 = red2;
        b.pmat = new PhysicMaterial();
        b.externalEffectsStriker = true;
        b.strikerCritShootVector = new Vector3(1f, 1.3f, 1.6f);
        b.gkCritShootVector = new Vector3(1f, 1.2f, 1.4f);
        // Each PowerUp call makes an inactive template with a Collider and a powerUps_Taken whose
        // colour comes from the template's name.
        powerUps_ u = ball.AddComponent<powerUps_>();
        u.YELLOWpowerupballBiggerObj = PowerUp("YELLOWpowerupballBiggerObj");
        u.YELLOWpowerupballSmallerObj = PowerUp("YELLOWpowerupballSmallerObj");
        u.GREENpowerupPlayerJumpIncrease = PowerUp("GREENpowerupPlayerJumpIncrease");
        u.REDpowerupPlayerJumpDecrease = PowerUp("REDpowerupPlayerJumpDecrease");
        u.REDpowerupPlayerOwnFreeze = PowerUp("REDpowerupPlayerOwnFreeze");
        u.GREENpowerupPlayerOppFreeze = PowerUp("GREENpowerupPlayerOppFreeze");
        u.GREENpowerupBasketOwnDecrease = PowerUp("GREENpowerupBasketOwnDecrease");
        u.REDpowerupBasketOppDecrease = PowerUp("REDpowerupBasketOppDecrease");
        u.GREENpowerupBasketOppIncrease = PowerUp("GREENpowerupBasketOppIncrease");
        u.REDpowerupBasketOwnIncrease = PowerUp("REDpowerupBasketOwnIncrease");
        u.REDpowerupHeadOppIncrease = PowerUp("REDpowerupHeadOppIncrease");
        u.GREENpowerupHeadOwnIncrease = PowerUp("GREENpowerupHeadOwnIncrease");
        u.GREENpowerupHeadOppDecrease = PowerUp("GREENpowerupHeadOppDecrease");
        u.REDpowerupHeadOwnDecrease = PowerUp("REDpowerupHeadOwnDecrease");

        // PluginDeposu is found by name in MainScript.startGame, which resets this Player_AI2 and
        // starts its delay.
        new GameObject("ControlButtonsPanel").AddComponent<PlayerButtonControls>();
        new GameObject("PluginDeposu").AddComponent<Player_AI2>();

        GameObject sounds = new GameObject("SoundSources");
        // The name and the tag are the same. PlayerController2 finds effectSource by name, while
        // Program finds it by tag.
        GameObject effects = Child(sounds, "effectSource", "effectSource");
        effects.AddComponent<AudioSource>();
        // Clips fills only fields of type AudioClip, so the punchs array is set here by hand.
        effectController e = Clips(effects.AddComponent<effectController>());
        e.punchs = new[] { new AudioClip("punch1"), new AudioClip("punch2"), new AudioClip("punch3") };
        GameObject ballSounds = Child(sounds, "effectSourceBall", "effectSourceBall");
        ballSounds.AddComponent<AudioSource>();
        // Only the ball's controller is given MainScript.
        Clips(ballSounds.AddComponent<effectControllerBall>()).m = m;

        // The goals sit at opposite ends of Z, and Kale_Red is on the red players' side.
        Goal("Kale_Red", 9.74f);
        Goal("Kale_Blue", -9.74f);
        // The left launcher stands at z -9 and the right one at +9. Both are built identically
        // apart from the name and the position.
        Launcher("shooterLeft", -9f, blue1, blue2, red1, red2);
        Launcher("shooterRight", 9f, blue1, blue2, red1, red2);
        // The zones sit halfway between the centre and each launcher, at z ±5, and each knows the
        // ball.
        Zone("areaEffectorLeft", -5f, ball);
        Zone("areaEffectorRight", 5f, ball);

        // ChaseCam1 shares the SoundSources object. inGameCam1 gets an empty one of its own.
        // MainScript.startGame starts the fps check on every FPSDisplay, so both cameras run it.
        Camera("ChaseCam1", new Vector3(14.4f, 14f, -12.3f), sounds, ball, blue1, red1);
        Camera("inGameCam1", new Vector3(2.84f, 4.587f, -8f), new GameObject("InGameSoundSources"), ball, blue1, red1);

        new GameObject("Everyplay").AddComponent<EveryplayRecButtons>();
        new GameObject("adsManager").AddComponent<adsManager>();

        crowdControl crowd = new GameObject("crowdControl").AddComponent<crowdControl>();
        // At creates root objects, so these positions are world positions.
        crowd.crowd1 = At("crowd1", new Vector3(-7.6f, -12.22f, 14.9f));
        crowd.crowd1_1 = At("crowd1_1", new Vector3(-8.490974f, -9.81f, 13.16f));
        crowd.crowd2 = At("crowd2", new Vector3(-30.83f, -12.22f, 14.9f));
        crowd.crowd2_1 = At("crowd2_1", new Vector3(-8.39214f, -9.8f, 13.14205f));

        arachareket traffic = new GameObject("arachareket").AddComponent<arachareket>();
        traffic.arac1 = At("arac1", new Vector3(40f, 0f, -75f));
        traffic.arac2 = At("arac2", new Vector3(46f, 0f, 75f));

        Customization c = new GameObject("Customization").AddComponent<Customization>();
        // Sprites names its entries from zero: this gives shirt0 to shirt4, and shoes gets shoes0
        // to shoes3.
        c.shirts = Sprites("shirt", 5);
        c.shirts_outlines = Sprites("shirtOutline", 5);
        c.shoes = Sprites("shoes", 4);
        c.hairs = Sprites("hair", 4);
        c.hairs_outlines = Sprites("hairOutline", 4);
        // Both curves are straight lines from (0,0) to (1,1).
        c.easeCurveIn = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        c.easeCurveOut = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        c.MatchSettingsPanel = Inactive(new GameObject("MatchSettingsPanel"));
        // Panel returns the inactive holder named RedCustomizePanelObj, whose child
        // RedCustomizePanel is the one that moves.
        c.RedCustomizePanelObj = Panel("RedCustomizePanel");
        c.BlueCustomizePanelObj = Panel("BlueCustomizePanel");
        foreach (string dummy in new[] { "DummyRedHair", "DummyRedHairOutline", "REDCustomizeDummy", "REDCustomizeDummyShirtOutline",
            "REDCustomizeDummyShoes1", "REDCustomizeDummyShoes2", "DummyBlueHair", "DummyBlueHairOutline", "BLUECustomizeDummy",
            "BLUECustomizeDummyShirtOutline", "BLUECustomizeDummyShoes1", "BLUECustomizeDummyShoes2" })
        {
            // Each dummy is a root object holding a SpriteRenderer with no sprite set.
            new GameObject(dummy).AddComponent<SpriteRenderer>();
        }
    }

    /// <summary>A player with its tagged parts (the head named Head_jnt, the right leg named after
    /// the player) and its tagged outfit renderers.</summary>
    static GameObject Player(string name, string partTag, string outfitTag, float jump, Vector3 position)
    {
        // Each player is a root object with a 20 kg Rigidbody, which onebuttonKickHold pushes with
        // ziplama_factor.
        GameObject player = At(name, position);
        player.AddComponent<Rigidbody>().mass = 20f;
        PlayerController2 controller = player.AddComponent<PlayerController2>();
        controller.ziplama_factor = jump;
        // The order matters: index 1 must be the head. Every player's head has the same name,
        // Head_jnt, so code reaches a given head through this array rather than by name.
        controller.physicsParts_ = new[]
        {
            Child(player, name + "Body_jnt", partTag),
            Child(player, "Head_jnt", partTag),
            Child(player, name + "UpperLeg_Right_jnt", partTag),
            Child(player, name + "LowerLeg_Right_jnt", partTag),
        };
        // Every body part gets a Collider.
        foreach (GameObject part in controller.physicsParts_) part.AddComponent<Collider>();
        // The head is lifted 1.5 units above the player's origin.
        controller.physicsParts_[1].transform.localPosition = new Vector3(0f, 1.5f, 0f);
        // For BluePlayer1 with prefix blue1, this makes BluePlayer1Shirt tagged blue1Shirt and
        // BluePlayer1Shoes1 tagged blue1Shoes1, which are the tags Program reads the outfit from.
        foreach (string part in new[] { "Hair", "HairOutline", "Shirt", "ShirtOutline", "Shoes1", "Shoes2" })
            Child(player, name + part, outfitTag + part).AddComponent<SpriteRenderer>();
        return player;
    }

    /// <summary>An inactive template that powerUps_ clones, its colour taken from its name.</summary>
    static GameObject PowerUp(string name)
    {
        GameObject template = Inactive(new GameObject(name));
        template.AddComponent<Collider>();
        // The prefix decides the colour: YELLOWpowerupballBiggerObj gives "yellow",
        // GREENpowerupPlayerOppFreeze gives "green", and any other name falls through to "red".
        template.AddComponent<powerUps_Taken>().thisPowerUp = name.StartsWith("YELLOW") ? "yellow" : name.StartsWith("GREEN") ? "green" : "red";
        return template;
    }

    static void Goal(string name, float z)
    {
        GameObject goal = At(name, new Vector3(0.243f, 2.41f, z));
        // Only position and scale are set; a goal gets no component.
        goal.transform.localScale = new Vector3(5.486377f, 6.320711f, 5.948177f);
    }

    /// <summary>Both launchers carry both sides' forces: the left one pushes towards +Z, the right
    /// one towards -Z.</summary>
    static void Launcher(string name, float z, GameObject blue1, GameObject blue2, GameObject red1, GameObject red2)
    {
        // The launcher has a MeshRenderer but no Collider; Program delivers its ball contact
        // directly with SendMessage.
        GameObject launcher = At(name, new Vector3(0.2f, 0.5f, z));
        launcher.AddComponent<MeshRenderer>();
        shooterShoot s = launcher.AddComponent<shooterShoot>();
        // The ball forces are 500 up and 400 along Z. The player forces are eight times larger on
        // the up axis and 7.5 times larger along Z.
        s.shooterForceLeftBall = new Vector3(0f, 500f, 400f);
        s.shooterForceRightBall = new Vector3(0f, 500f, -400f);
        s.shooterForceLeftPlayer = new Vector3(0f, 4000f, 3000f);
        s.shooterForceRightPlayer = new Vector3(0f, 4000f, -3000f);
        s.blue1 = blue1;
        s.blue2 = blue2;
        s.red1 = red1;
        s.red2 = red2;
    }

    static void Zone(string name, float z, GameObject ball)
    {
        GameObject zone = At(name, new Vector3(0.2f, 0f, z));
        zone.AddComponent<Collider>();
        zone.AddComponent<areaEffector>().Ball = ball;
    }

    static void Camera(string camId, Vector3 position, GameObject soundSources, GameObject ball, GameObject blue1, GameObject red1)
    {
        FPSDisplay f = At(camId, position).AddComponent<FPSDisplay>();
        f.camId = camId;
        // The array is created with 50 slots.
        f.last20Frame = new float[50];
        f.soundSources_ = soundSources;
        f.soccerBall = ball;
        f.blue1 = blue1;
        f.red1 = red1;
    }

    /// <summary>An inactive panel holding the named panel that the tweens move, off screen.</summary>
    static GameObject Panel(string name)
    {
        GameObject holder = Inactive(new GameObject(name + "Obj"));
        // The moving panel starts 1200 units above its holder.
        Child(holder, name, "Untagged").transform.localPosition = new Vector3(0f, 1200f, 0f);
        return holder;
    }

    static GameObject At(string name, Vector3 position)
    {
        GameObject g = new GameObject(name);
        g.transform.position = position;
        return g;
    }

    static GameObject Child(GameObject parent, string name, string tag)
    {
        // The tag is set in the initializer, before parenting, so every child carries it from the
        // start.
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.parent = parent.transform;
        // Attaching the child keeps its world position at the origin, which would leave it offset
        // from a parent placed elsewhere. Zeroing the local position afterwards puts it exactly at
        // the parent.
        g.transform.localPosition = Vector3.zero;
        return g;
    }

    static GameObject Inactive(GameObject g)
    {
        // Returns the same object, so creation, switching off and assignment fit in one
        // expression.
        g.SetActive(false);
        return g;
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // For example, Sprites("hair", 4) gives hair0, hair1, hair2 and hair3.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + i);
        return sprites;
    }

    /// <summary>Every AudioClip field gets a blank clip named after it.</summary>
    static T Clips<T>(T behaviour) where T : MonoBehaviour
    {
        // The fields are read from the static type T, and only those whose type is exactly
        // AudioClip are filled. Arrays and other types are skipped.
        foreach (FieldInfo field in typeof(T).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(behaviour, new AudioClip(field.Name));
        return behaviour;
    }
}
