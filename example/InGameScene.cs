/*
 * Builds the in-game scene in code: the shared basics, pooled effects, sound, the hidden UI
 * canvas, the teeth, three patients, the tool tray and the 24 levels. Two tables drive it.
 * toolNames fixes each tool's index, which is its slot in ToolsManager.allTools and its
 * detailIndex, and levelTable rows list those indices for each level. Build parses each row into a
 * LevelData and a level object at the same index of LevelsManager's parallel levelsDat and levels
 * arrays. The canvas is made before IngameController and LevelsManager, which both keep a
 * reference to it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The treatment room with all 24 levels, as the editor would have saved it.
/// </summary>
public static class InGameScene
{
    /// <summary>
    /// The 15 tools, in the order of ToolsManager.allTools.
    /// </summary>
    static readonly string[] toolNames =
    {
        "Brush", "Cleaner", "Remover", "IceCube", "Tissues", "Drill", "PasteTube", "Laser",
        "Remover2", "BlackRemover", "Injection", "WaterFiller", "WaterCollector", "Spray", "ToothRemover"
    };

    /// <summary>
    /// One row a level: the tools it shows (indices into allTools) | its ailments | L for the lamp,
    /// M for the microscope view, T and a number for the tooth that a broken one hides.
    /// </summary>
    static readonly string[] levelTable =
    {
        "0|fungus1 fungus1|",
        "2|removable removable|",
        "3|sideInfection sideInfection|",
        "6|mouthInjury mouthInjury|",
        "8|fungus3 fungus3|",
        "9|blackInfection blackInfection|",
        "11 12 0|waterInside fungus1|",
        "13 0|redMouth fungus1|",
        "0 2|fungus1 removable|L",
        "1|fungus2 fungus2|",
        "4|mouthWater mouthWater|",
        "5|toothHoles toothHoles|",
        "7|microObjects microObjects|M",
        "10|infectionBubble infectionBubble|",
        "14|brokenTooth|T3",
        "0 1 3|fungus1 fungus2 sideInfection|",
        "2 6 9|removable mouthInjury blackInfection|L",
        "4 5 8|mouthWater toothHoles fungus3|",
        "10 13 0|infectionBubble redMouth fungus1|",
        "7|microObjects microObjects microObjects|M",
        "3 8 11 12|sideInfection fungus3 waterInside|",
        "0 2 5 6|fungus1 removable toothHoles mouthInjury|",
        "9 10 14|blackInfection infectionBubble brokenTooth|T5",
        "0 1 2 3 4 5|fungus1 fungus2 removable sideInfection mouthWater toothHoles|L"
    };

    public static void Build()
    {
        // Basics runs first, so the camera, the sound player and the back-key controller exist as
        // in the other scenes.
        Scenes.Basics();
        Effects();
        Scenes.Obj("InGameSounds", null, 0, 0).AddComponent<InGameSounds>();
        GameObject canvas = Canvas();
        Scenes.Obj("IngameController", null, 0, 0).AddComponent<IngameController>().ingameCanvas = canvas;

        // Teeth sits at y 1.5 and z 0.2. Its eight teeth are one unit apart at x -3.5 to 3.5:
        // tooth i is at i - 3.5, the same formula Ailment uses to place a broken tooth over it.
        GameObject teeth = Scenes.Obj("Teeth", null, 0, 1.5f, 0.2f);
        teeth.AddComponent<TeethController>();
        for (int i = 0; i < 8; i++)
        {
            Scenes.Picture(Scenes.Obj("tooth" + i, teeth, i - 3.5f, 0));
        }

        GameObject patients = Scenes.Obj("Patients", null, 0, 0, 1);
        // Each patient gets an InGameChar and a face child that carries the picture and an
        // Animator.
        foreach (string name in new[] { "Max", "Ed", "Molly" })
        {
            GameObject patient = Scenes.Obj(name, patients, 0, 0);
            patient.AddComponent<InGameChar>();
            GameObject face = Scenes.Obj("face", patient, 0, 0);
            Scenes.Picture(face);
            face.AddComponent<Animator>();
        }

        // The tray sits at (0, -3.5, -5), so tools placed at local x -6 end up at world (-6, -3.5,
        // -5). Micro gives its MicroTool the same spot.
        GameObject tray = Scenes.Obj("Tools", null, 0, -3.5f, -5);
        ToolsManager tools = tray.AddComponent<ToolsManager>();
        // allTools is sized from toolNames, so the number i in a level's tool list names the tool
        // toolNames[i].
        tools.allTools = new GameObject[toolNames.Length];
        for (int i = 0; i < toolNames.Length; i++)
        {
            tools.allTools[i] = Tool(tray, i);
        }

        LevelsManager manager = Scenes.Obj("LevelsManager", null, 0, 0).AddComponent<LevelsManager>();
        manager.ingameCanvas = canvas;
        manager.charsObject = patients;
        manager.blackPatch = Scenes.Obj("darkness", null, 0, 0, -0.5f);
        Scenes.Picture(manager.blackPatch);
        manager.targetPop = Scenes.Obj("TargetPop", null, 0, 0, -3);
        Scenes.Picture(manager.targetPop);
        manager.targetPop.SetActive(false);
        manager.targetPageTxt = Scenes.Label("TargetText", null, 0, 0);
        // The lamp hint and the lamp lock sit at x 6.5, like each level's lamp, and the lock sits
        // at the lamp's own height of 2.5.
        manager.lightIndication = Scenes.Obj("lampHint", null, 6.5f, 4.2f);
        Scenes.Picture(manager.lightIndication);
        manager.lightIndication.AddComponent<JellyScaleLoop>().AutomaticStart = true;
        manager.lightIndication.AddComponent<TestShake>().clr = new Color(1, 0.9f, 0.3f);
        manager.lightLock = Scenes.Obj("lampLock", null, 6.5f, 2.5f, -0.5f);
        Scenes.Picture(manager.lightLock);

        GameObject levels = Scenes.Obj("Levels", null, 0, 0);
        // levels and levelsDat are parallel: entry i of both comes from levelTable[i], and the
        // level object is named Level(i + 1).
        manager.levels = new GameObject[levelTable.Length];
        manager.levelsDat = new LevelsManager.LevelData[levelTable.Length];
        for (int i = 0; i < levelTable.Length; i++)
        {
            // The trailing bar means each row splits into three fields even with no flag.
            // "0|fungus1 fungus1|" gives tools {0}, two fungus1 ailments and flag "". Tool numbers
            // index toolNames, so "11 12 0" means WaterFiller, WaterCollector and Brush.
            string[] row = levelTable[i].Split('|');
            LevelsManager.LevelData data = new LevelsManager.LevelData();
            data.tools = System.Array.ConvertAll(row[0].Split(' '), int.Parse);
            // The third field holds at most one flag. L turns on the lamp, M makes a microscope
            // level, and T with a number, such as T3, hides that tooth; any other value sets none
            // of them.
            data.hasLight = row[2] == "L";
            data.isMicroLevel = row[2] == "M";
            // teethToHide is an empty array, not null, when the row has no T flag.
            data.teethToHide = row[2].StartsWith("T") ? new[] { int.Parse(row[2].Substring(1)) } : new int[0];
            manager.levelsDat[i] = data;
            // data is passed along so Ailment can read teethToHide and Level can check
            // isMicroLevel.
            manager.levels[i] = Level(levels, i, row[1].Split(' '), data);
        }
    }

    static void Effects()
    {
        GameObject effects = Scenes.Obj("Effects", null, 0, 0);
        effects.AddComponent<EffectsController>();
        PoolingSystem pool = effects.AddComponent<PoolingSystem>();
        GameObject blink = Scenes.Obj("BlinkAnim", null, 0, 0, -1);
        Scenes.Picture(blink);
        // The three particle objects and the blink picture are each made into a prefab and listed
        // in the pool in this order.
        pool.poolItems = new[] { Particles("bubbles"), Particles("black teeth"), Particles("microObjBlast"), blink };
        foreach (GameObject item in pool.poolItems)
        {
            Engine.MakePrefab(item);
        }
    }

    static GameObject Particles(string name)
    {
        GameObject go = Scenes.Obj(name, null, 0, 0, -1);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>
    /// The UI: the target panel, the tool detail box, the teeth panel and the level complete page.
    /// It starts hidden until IngameController shows it.
    /// </summary>
    static GameObject Canvas()
    {
        // The 0.01 scale lets canvas children be placed in hundreds: the detail box at (-600, 250)
        // comes out at (-6, 2.5) in world units. Its z of -2 puts the canvas in front of the
        // scene.
        GameObject canvas = Scenes.Obj("IngameCanvas", null, 0, 0, -2);
        canvas.transform.localScale = Vector3.one * 0.01f;
        canvas.SetActive(false);

        GameObject complete = Scenes.Obj("LevelComNew", canvas, 0, 0);
        LevelComplete page = complete.AddComponent<LevelComplete>();
        page.direction = PageAnimationBase.AnimDirection.top;
        page.YVal = 700;
        page.mgButtons = Scenes.Obj("mgButtons", complete, 0, -200);
        page.DiscountObjOn = Scenes.Obj("discount", complete, 0, 200);
        page.DiscountObjOn.SetActive(false);
        // The page's buttons are in the order next level, then home.
        page.btns = new[] { Scenes.UiButton("nextLevel", complete, 100, -100), Scenes.UiButton("homeBtn", complete, -100, -100) };

        GameObject panel = Scenes.Obj("TargetPanel", canvas, 150, 0);
        IngameTarget target = panel.AddComponent<IngameTarget>();
        // The tile is a template: inactive, with an Image, a count label and a check RawImage
        // whose scale Commands.Show reports as hidden or shown.
        target.myTile = Scenes.Obj("tile", panel, 0, -150);
        target.myTile.AddComponent<Image>();
        Scenes.Label("count", target.myTile, 0, 0);
        Scenes.Obj("check", target.myTile, 20, 20).AddComponent<RawImage>();
        target.myTile.SetActive(false);
        // There are twelve target sprites, named target0 to target11.
        target.imgs = Scenes.Pictures("target", 12);
        // The four summary texts are held by IngameTarget but made under the complete page, at y
        // 100, 50, 0 and -50.
        target.LcSummaryTexts = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            target.LcSummaryTexts[i] = Scenes.Label("summary" + (i + 1), complete, 0, 100 - 50 * i);
        }

        GameObject detail = Scenes.Obj("DetailBox", canvas, -600, 250);
        DetailBox box = detail.AddComponent<DetailBox>();
        box.img = Scenes.Obj("detailImage", detail, 0, 0).AddComponent<Image>();
        // There is one detail texture per tool, as many as toolNames.
        box.textures = Scenes.Pictures("detail", toolNames.Length);

        Scenes.Obj("TeethPanel", canvas, 0, 0).AddComponent<TeethPanel>();
        return canvas;
    }

    /// <summary>
    /// A tool in the tray, hidden until ToolsManager shows it. Its working part comes first among
    /// its children, then the lock picture.
    /// </summary>
    static GameObject Tool(GameObject tray, int index)
    {
        string name = toolNames[index];
        // Every tool starts inactive at the same tray slot, local x -6.
        GameObject tool = Scenes.Obj(name, tray, -6, 0);
        tool.SetActive(false);
        Scenes.Picture(tool);
        Scenes.Box(tool, 1, 1, 40);
        // IceCube and Tissues get their own drag base and every other tool gets ToolBase. The cast
        // gives the nested conditional a common type, DragObjectBase.
        DragObjectBase drag = name == "IceCube" ? tool.AddComponent<IceCube>()
            : name == "Tissues" ? (DragObjectBase)tool.AddComponent<Tissues>() : tool.AddComponent<ToolBase>();
        // detailIndex is the tool's position in toolNames and in allTools.
        drag.detailIndex = index;
        switch (name)
        {
            case "Brush": tool.AddComponent<Brush>(); break;
            // Cleaner's cloneObject is the tool itself, with ShouldClone and ImCloneMovable set.
            case "Cleaner":
                tool.AddComponent<Cleaner>();
                drag.ShouldClone = true;
                drag.ImCloneMovable = true;
                drag.cloneObject = tool;
                break;
            // The grip is the first child made under the Remover tool, so GetChild(0) is that grip
            // and the hands go under it.
            case "Remover": Grip(tool).AddComponent<Remover>().hands = Hands(tool.transform.GetChild(0).gameObject); break;
            case "Drill":
                Scenes.Picture(Scenes.Obj("bit", tool, 0, 0.4f));
                tool.AddComponent<Drill>();
                break;
            case "PasteTube":
                // The paste is built at the scene root, not under the tool, and registered as a
                // prefab that PasteTube keeps as cloneRef.
                GameObject paste = Scenes.Obj("paste", null, 0, 0, -0.5f);
                Scenes.Picture(paste);
                tool.AddComponent<PasteTube>().cloneRef = Engine.MakePrefab(paste);
                break;
            case "Laser": tool.AddComponent<Laser>(); break;
            case "Remover2": tool.AddComponent<Remover2>(); break;
            case "BlackRemover":
                Scenes.Picture(Scenes.Obj("bit", tool, 0, 0.4f));
                tool.AddComponent<BlackRemover>();
                break;
            case "Injection":
                tool.AddComponent<Animator>();
                // Injection keeps the tool's drag base as well as having an Animator beside it.
                tool.AddComponent<Injection>().myDragBase = drag;
                break;
            case "WaterFiller":
                // The water stream sits half a unit below the tool, and WaterFiller keeps it as
                // its effect.
                GameObject stream = Scenes.Obj("stream", tool, 0, -0.5f);
                stream.AddComponent<ParticleSystem>();
                tool.AddComponent<WaterFiller>().effect = stream;
                break;
            case "WaterCollector": tool.AddComponent<WaterCollector>(); break;
            case "Spray": tool.AddComponent<Spray>(); break;
            case "ToothRemover":
                // ToothRemover's grip uses a 0.8 by 0.8 BoxCollider2D instead of Grip's 3D box,
                // and it keeps the tool's drag base.
                GameObject grip = Scenes.Obj("grip", tool, 0, 0);
                grip.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
                ToothRemover remover = grip.AddComponent<ToothRemover>();
                remover.myBase = drag;
                remover.hands = Hands(grip);
                break;
        }
        // The lock is created last, so it follows the working part among the children; its z of
        // -0.1 puts it in front of the tool.
        drag.LockObj = Scenes.Obj("lock", tool, 0.3f, 0.3f, -0.1f);
        Scenes.Picture(drag.LockObj);
        return tool;
    }

    static GameObject Grip(GameObject tool)
    {
        GameObject grip = Scenes.Obj("grip", tool, 0, 0);
        Scenes.Box(grip, 0.8f, 0.8f, 38);
        return grip;
    }

    static GameObject[] Hands(GameObject grip)
    {
        // The hands mirror each other: 0.3 left and right, and tilted +20 and -20 degrees about z.
        GameObject left = Scenes.Obj("handL", grip, -0.3f, 0.3f);
        GameObject right = Scenes.Obj("handR", grip, 0.3f, 0.3f);
        left.transform.eulerAngles = new Vector3(0, 0, 20);
        right.transform.eulerAngles = new Vector3(0, 0, -20);
        Scenes.Picture(left);
        Scenes.Picture(right);
        return new[] { left, right };
    }

    /// <summary>
    /// A level: its lamp, the water the water tools fill, and its ailments under WinConditions.
    /// </summary>
    static GameObject Level(GameObject levels, int index, string[] ailments, LevelsManager.LevelData data)
    {
        // Levels start inactive and are numbered from 1.
        GameObject level = Scenes.Obj("Level" + (index + 1), levels, 0, 0);
        level.SetActive(false);
        MyLevel myLevel = level.AddComponent<MyLevel>();
        // The lamp sits at (6.5, 2.5), with its light one unit above the stand; only the stand
        // gets a 1 by 2 collider.
        GameObject lamp = Scenes.Obj("lamp", level, 6.5f, 2.5f);
        myLevel.light = Scenes.Obj("light", lamp, 0, 1);
        Scenes.Picture(myLevel.light);
        myLevel.stand = Scenes.Obj("light_stand", lamp, 0, 0);
        Scenes.Picture(myLevel.stand);
        Scenes.Box(myLevel.stand, 1, 2);
        myLevel.waterObj = Scenes.Obj("water", level, 0, 0.5f, 0.5f);
        // The water renderer's material is named Water, which shows in the material line of
        // Commands.Show.
        myLevel.waterObj.AddComponent<Renderer>().sharedMaterial.name = "Water";

        GameObject targets = Scenes.Obj("Targets", level, 0, 0);
        // WinConditions sits on Targets, the parent of every ailment that Ailment creates.
        targets.AddComponent<WinConditions>();
        for (int k = 0; k < ailments.Length; k++)
        {
            Ailment(targets, ailments, k, data);
        }
        if (data.isMicroLevel)
        {
            Micro(level, myLevel);
        }
        return level;
    }

    static void Ailment(GameObject targets, string[] ailments, int k, LevelsManager.LevelData data)
    {
        string kind = ailments[k];
        int before = 0;
        // Counting earlier ailments of the same kind numbers the duplicates. In "fungus1 fungus1"
        // the second is named fungus1_2, and three microObjects become microObjects,
        // microObjects_2 and microObjects_3.
        for (int j = 0; j < k; j++)
        {
            before += ailments[j] == kind ? 1 : 0;
        }
        // Ailments sit four to a row, two units apart: k 0 to 3 at x -3, -1, 1, 3 and y 0.5. From
        // k 4 on they wrap to the same x at y -1, so k 5 is at (-1, -1).
        GameObject ailment = Scenes.Obj(before > 0 ? kind + "_" + (before + 1) : kind, targets, -3 + 2 * (k % 4), k < 4 ? 0.5f : -1);
        Scenes.Picture(ailment);
        DeseaseType desease = ailment.AddComponent<DeseaseType>();
        // Enum.Parse needs the table name to match a ThisType member exactly, case included, or it
        // throws ArgumentException.
        desease.myType = (DeseaseType.ThisType)System.Enum.Parse(typeof(DeseaseType.ThisType), kind);
        // A broken tooth reads the first teethToHide entry, so its row needs a T flag. It is
        // renamed Teeth plus that number, tagged Teeth, and placed over the tooth at (tooth - 3.5,
        // 1.5). Its z of 0.1 is in front of the teeth row's 0.2. It gets a 2D collider, and the
        // return skips the 3D box and the strength settings.
        if (kind == "brokenTooth")
        {
            int tooth = data.teethToHide[0];
            ailment.name = "Teeth" + tooth;
            ailment.tag = "Teeth";
            ailment.transform.localPosition = new Vector3(tooth - 3.5f, 1.5f, 0.1f);
            ailment.AddComponent<BoxCollider2D>();
            return;
        }
        Scenes.Box(ailment, 1.2f, 1.2f);
        // waterInside starts at strength 0 and infectionBubble at 80; other kinds keep
        // DeseaseType's default.
        if (kind == "waterInside")
        {
            desease.myStrength = 0;
        }
        if (kind == "infectionBubble")
        {
            desease.myStrength = 80;
        }
    }

    /// <summary>
    /// The microscope tool and its target, and the microscope view that it opens.
    /// </summary>
    static void Micro(GameObject level, MyLevel myLevel)
    {
        // The inner view is a DeseaseType of kind innerViewObj, placed under the level itself
        // rather than under Targets.
        GameObject innerView = Scenes.Obj("InnerView", level, 0, -1.5f);
        Scenes.Picture(innerView);
        Scenes.Box(innerView, 1.2f, 1.2f);
        innerView.AddComponent<DeseaseType>().myType = DeseaseType.ThisType.innerViewObj;

        // MicroTool sits at (-6, -3.5, -5) in the level, the world spot the tray gives its tools,
        // and it carries both ToolBase and MicroTool.
        GameObject microTool = Scenes.Obj("MicroTool", level, -6, -3.5f, -5);
        Scenes.Picture(microTool);
        Scenes.Box(microTool, 1, 1, 40);
        microTool.AddComponent<ToolBase>();
        microTool.AddComponent<MicroTool>();

        myLevel.microScopeObj = Scenes.Obj("MicroScopeView", level, 0, 0, -1);
        // The microscope view starts inactive, with everything below created inside it.
        myLevel.microScopeObj.SetActive(false);
        GameObject scope = Scenes.Obj("scope", myLevel.microScopeObj, 4, -1);
        Scenes.Picture(scope);
        Scenes.Box(scope, 1.5f, 1.5f);
        MicroScope microScope = scope.AddComponent<MicroScope>();
        // The scope's bounds bracket its start at (4, -1): x 2 to 6 and y -2 to 2. The pointer's
        // bounds below bracket its start at (-5, -1) the same way.
        microScope.minX = 2;
        microScope.maxX = 6;
        microScope.minY = -2;
        microScope.maxY = 2;
        // Picture returns the SpriteRenderer, so .gameObject is needed to reach the object and add
        // the mover.
        Scenes.Picture(Scenes.Obj("germ", myLevel.microScopeObj, 0, 3)).gameObject.AddComponent<RandomMover>();
        Scenes.Picture(Scenes.Obj("glow", myLevel.microScopeObj, -5, 2)).gameObject.AddComponent<LimitInCircle>();
        LookAtMouse pointer = Scenes.Picture(Scenes.Obj("pointer", myLevel.microScopeObj, -5, -1)).gameObject.AddComponent<LookAtMouse>();
        pointer.minX = -7;
        pointer.maxX = -3;
        pointer.minY = -2;
        pointer.maxY = 2;
    }
}
