/*
 * Builds a scene of GameObjects that carry the game's screen and race scripts, records which
 * objects act as buttons, and then drives the game from text commands. The constructor subscribes
 * to events before it loads the save and builds the screens. It switches on Home, Stage and Store
 * together but leaves Garage and Race inactive until a homepage_skip event opens one of them.
 * Command splits a line into words, and Run picks an action from the verb and the word count and
 * writes every result to the output writer. After each command, Run reports any URL that was
 * opened and takes one frame step if a screen was opened.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The example host: plays the engine's part for the game's scripts. It builds one scene with
/// every script of src/, starts the game as it starts at launch, and runs the player's commands.
/// </summary>
public class Host
{
    /// <summary>
    /// Every dispatch of these event types is echoed by Print. Print is registered for
    /// homepage_skip before Open is, so the echo is written before the screen switches.
    /// </summary>
    static readonly string[] printedEvents =
    {
        "homepage_skip", "show_dialog", "money_change", "gold_change", "stage_unlock", "carport_show", "mode_show",
        "stage_show", "bgm_status", "effect_sound", "carport_upgrade", "carport_attr", "carport_buy_copcar",
        "car_info_tips", "engine_sound", "GameStart", "GameOverData", "store_buy_success", "refresh_price"
    };
    /// <summary>
    /// The set command can change static fields of these types only, and Set matches a type by its
    /// simple name.
    /// </summary>
    static readonly Type[] settable = { typeof(GlobalVariable), typeof(Localization), typeof(Application) };

    readonly TextWriter output;
    /// <summary>
    /// Maps each clickable object to what a click does. The click command acts only on objects that
    /// are keys here and that Shown accepts.
    /// </summary>
    readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Built by the constructor but left inactive until Open activates it for the "Carport"
    /// parameter.
    /// </summary>
    readonly GameObject garage;
    /// <summary>
    /// Built inactive like garage, and activated by Open for the "Play" parameter.
    /// </summary>
    readonly GameObject race;
    /// <summary>
    /// Set by Open and read at the end of Run, which then takes one fixed step so the new screen
    /// runs its first frame before the next command, and clears the flag.
    /// </summary>
    bool opened;

    public Host(TextWriter output)
    {
        this.output = output;
        // Listeners go on before anything else runs, so events raised while the save loads, the
        // screens are built or the first step runs are printed too.
        foreach (string name in printedEvents)
            GameEventHelper.dispatcher.addEventListener(name, Print);
        GameEventHelper.dispatcher.addEventListener("homepage_skip", Open);
        // Loads money, gold, scene and car models into GlobalVariable before any screen script is
        // created that could read them.
        GameDataManger.InitData();
        // The three roots are created inactive and switched on only after Garage and Race also
        // exist.
        List<GameObject> roots = new List<GameObject> { Home(), Stage(), Store() };
        garage = Garage();
        race = Race();
        foreach (GameObject root in roots)
            root.SetActive(true);
        ProductConfig.RequestPrices();
        // One fixed step at launch lets the active screens run their first frame, and then the
        // starting balance is printed.
        PlayerLoop.Step(PlayerLoop.fixedDeltaTime);
        output.WriteLine(Balance());
    }

    /// <summary>What the money and gold counters, which are not in this code, would show.</summary>
    static string Balance()
    {
        // With no save, the defaults in GameDataManger give "money 1000, gold 10".
        return "money " + GlobalVariable.player.money + ", gold " + GlobalVariable.player.gold;
    }

    void Print(GameEvent gameEvent)
    {
        // A component sender is printed by its type name. Any other sender, such as a string or
        // null, is concatenated as it is, and null adds nothing.
        object target = gameEvent.target is Component ? gameEvent.target.GetType().Name : gameEvent.target;
        output.WriteLine("event " + gameEvent.eventType + " " + gameEvent.eventParams + " from " + target);
        // Any type ending in "_change", such as money_change or gold_change, is followed by a line
        // with the new balance.
        if (gameEvent.eventType.EndsWith("_change"))
            output.WriteLine(Balance());
    }

    /// <summary>Goes where the home screen or the stage picker sends the player, as the part of the
    /// game that switches screens would: the garage opens, or the race starts with the time
    /// stopped until the countdown's Go. What is open stays open; what opens starts on the frame
    /// after the command.</summary>
    void Open(GameEvent gameEvent)
    {
        // The string literal's Equals is called on the parameter, so a null or non-string
        // parameter maps to no screen.
        GameObject screen = "Carport".Equals(gameEvent.eventParams) ? garage : "Play".Equals(gameEvent.eventParams) ? race : null;
        // A screen that is already active is ignored, so a repeated homepage_skip neither resets
        // the time scale nor asks for another step.
        if (screen == null || screen.activeSelf)
            return;
        // The time scale is zeroed before activation, so the race's first frame already sees time
        // stopped.
        if (screen == race)
            Time.timeScale = 0;
        screen.SetActive(true);
        // Asks Run for a frame step after the command, because activation alone doesn't run the
        // screen.
        opened = true;
    }

    // ---- the scene ----

    static GameObject Node(GameObject parent, string name, bool active = true)
    {
        // Parents the object to parent's transform, or leaves it a root when parent is null, and
        // then sets its own active flag, which defaults to true.
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent == null ? null : parent.transform;
        obj.SetActive(active);
        return obj;
    }

    static T Node<T>(GameObject parent, string name) where T : Component
    {
        // Returns the added component rather than the new object, which lets the callers chain
        // field assignments.
        return Node(parent, name).AddComponent<T>();
    }

    static T Node<T>(Component parent, string name) where T : Component
    {
        // Lets a component stand as the parent through its gameObject.
        return Node<T>(parent.gameObject, name);
    }

    /// <summary>Gives each public field that is still empty a child named after it.</summary>
    static T Fill<T>(T component) where T : Component
    {
        // GetFields with no arguments gives T's public fields, inherited ones included.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            // The child's name is the field name with its first letter capitalised, so a field
            // upGrade gets a child named "UpGrade".
            string name = char.ToUpper(field.Name[0]) + field.Name.Substring(1);
            // Fields that already hold a value keep it. A value-type field boxes to non-null, so
            // it is always skipped.
            if (field.GetValue(component) != null)
                continue;
            // Only GameObject, AudioClip and Component-typed fields are filled. Fields of any
            // other type, such as arrays, stay null.
            if (field.FieldType == typeof(GameObject))
                field.SetValue(component, Node(component.gameObject, name));
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(component, new AudioClip(field.Name, 1f));
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(component, Node(component.gameObject, name).AddComponent(field.FieldType));
        }
        // Returns the same component, so a call can be nested inside a Node call and then used
        // further.
        return component;
    }

    GameObject Button(GameObject button, Action action)
    {
        // Uses indexer assignment, so registering the same object again replaces its action.
        buttons[button] = action;
        return button;
    }

    GameObject Button(GameObject parent, string name, Action<GameObject> action, bool active = true)
    {
        GameObject button = Node(parent, name, active);
        // The closure hands the button itself to the action, which is how the shared BtnClick
        // handlers receive the clicked object.
        return Button(button, () => action(button));
    }

    /// <summary>An upgrade panel's button with its currency icon and price.</summary>
    static void PriceTag(GameObject button, string sprite, string label)
    {
        // Both children take the names the caller gives, and callers look them up by those names.
        Node<UISprite>(button, sprite);
        Node<UILabel>(button, label);
    }

    GameObject Home()
    {
        // Created inactive; the constructor activates it once all the screens exist.
        GameObject home = Node(null, "Home", false);
        SplashUI splash = home.AddComponent<SplashUI>();
        // The settings panel starts hidden.
        splash.setting = Node(home, "SettingPanel", false);
        // All eight buttons share splash.BtnClick, which receives the clicked object.
        foreach (string name in new[] { "Start", "Multiplayer", "QuickStart", "Share", "Setting", "MoreGame", "FreeCoins", "Test" })
            Button(home, name, splash.BtnClick);
        // The Test button is created in the loop, so it is found afterwards by name.
        splash.test = home.transform.Find("Test").gameObject;
        return home;
    }

    GameObject Garage()
    {
        GameObject garage = Node(null, "Garage", false);
        Car3DUI cars = Node<Car3DUI>(garage, "Cars");
        // One child per configured car: Car0, Car1 and Car2 for the three entries in CarConfig.
        cars.car = Enumerable.Range(0, CarConfig.carPropertys.Length).Select(i => Node(cars.gameObject, "Car" + i)).ToArray();

        // Fill creates the children for CarAttrUI's empty public fields, which gives the
        // unlockBtn, freeGetBtn and preview sprites used below.
        CarAttrUI attr = Fill(Node<CarAttrUI>(garage, "Attr"));
        // A "MoneyBg" child under the unlock button carries its currency icon and price label.
        PriceTag(Node(attr.unlockBtn, "MoneyBg"), "Icon", "Label");
        // The five upgrade preview bars start at a fill of 0.
        foreach (UISprite preview in new[] { attr.speedUpdate, attr.accelerationUpdate, attr.brakeUpdate, attr.tankUpdate, attr.hpUpdate })
            preview.fillAmount = 0;
        Button(attr.freeGetBtn, attr.FreeUnlockCar);

        CarUpdateDescArmorUI armor = Fill(Node<CarUpdateDescArmorUI>(garage, "Armor"));
        // Button returns the same object it registers, so the upgrade button is registered and
        // tagged in one expression. The same applies to the four panels below.
        PriceTag(Button(armor.upGrade, armor.UpGrade), "Icon", "Money");
        CarUpdateDescEngineUI engine = Fill(Node<CarUpdateDescEngineUI>(garage, "Engine"));
        PriceTag(Button(engine.upGrade, engine.UpGrade), "Icon", "Money");
        CarUpdateDescTyreUI tyre = Fill(Node<CarUpdateDescTyreUI>(garage, "Tyre"));
        PriceTag(Button(tyre.upGrade, tyre.UpGrade), "Icon", "Money");
        CarUpdateDescTankUI tank = Fill(Node<CarUpdateDescTankUI>(garage, "Tank"));
        PriceTag(Button(tank.upGrade, tank.UpGrade), "Icon", "Money");
        CarUpdateDescN2oUI n2o = Fill(Node<CarUpdateDescN2oUI>(garage, "N2o"));
        PriceTag(Button(n2o.upGrade, n2o.UpGrade), "Icon", "Money");
        // The N2O install button gets only a "Money" label, without the currency icon.
        Node<UILabel>(Button(n2o.install, n2o.Unlock), "Money");

        // One level panel per CarAttr value, named after the value followed by "Level".
        foreach (CarAttr type in Enum.GetValues(typeof(CarAttr)))
        {
            CarPortLevelUI levels = Node<CarPortLevelUI>(garage, type + "Level");
            levels.type = type;
            // Five pips, each an object with a UISprite child named "Value". The array keeps the
            // pip objects, reached back from each sprite through transform.parent.
            levels.level = Enumerable.Range(0, 5).Select(i => Node<UISprite>(Node(levels.gameObject, "Pip" + i), "Value").transform.parent.gameObject).ToArray();
        }
        Fill(Node<CarPortAttrLocation>(garage, "Location"));
        return garage;
    }

    GameObject Stage()
    {
        GameObject root = Node(null, "Stage", false);
        StageUI stage = root.AddComponent<StageUI>();
        // One card per configured scene, each card being a UISprite object named "Stage0",
        // "Stage1" and so on.
        stage.stage = Enumerable.Range(0, SceneConfig.scenePropertys.Length).Select(i => Node<UISprite>(root, "Stage" + i).gameObject).ToArray();
        foreach (GameObject card in stage.stage)
        {
            // The label shows the card's own object name, such as "Stage0".
            Node<UILabel>(card, "Name").text = card.name;
            Node<UISprite>(card, "Lock");
        }
        stage.leftBtn = Button(root, "Left", stage.BtnClick);
        stage.rightBtn = Button(root, "Right", stage.BtnClick);
        // The unlock button starts inactive, and its action ignores the button it is given.
        stage.unlockBtn = Button(root, "Unlock", b => stage.UnlockScene(), false);
        PriceTag(stage.unlockBtn, "Icon", "Label");
        stage.playBtn = Button(root, "Play", b => stage.PlayGame());
        return root;
    }

    GameObject Store()
    {
        GameObject root = Node(null, "Store", false);
        StoreUI storeUI = root.AddComponent<StoreUI>();
        storeUI.blackBg = Node(root, "BlackBg", false);
        storeUI.store = Node(root, "Panel");
        // The panel is scaled to zero, so Shown treats the buttons under it as hidden until the
        // panel's scale grows.
        storeUI.store.transform.localScale = Vector3.zero;
        storeUI.store.AddComponent<StoreUIChild>();
        Button(storeUI.store, "Close", b => storeUI.CloseStore());
        // The money column holds a Dollar item of 1000 coins at price 10, and a FREE item worth
        // FREE_COINS (500) at price 0.
        Column(storeUI.store, "Money", MoneyType.Dollar, "MoneyItem", Item(MoneyType.Dollar, 1000, 10, "10"), Item(MoneyType.FREE, AdMobInterface.FREE_COINS, 0, "Free"));
        // Both gold items have num and price 0 and differ only by product name, while their labels
        // carry the price text.
        Column(storeUI.store, "Gold", MoneyType.Gold, "GoldItem", Item(MoneyType.Gold, 0, 0, "$0.99", ProductName.Gold100), Item(MoneyType.Gold, 0, 0, "$4.99", ProductName.Gold550));

        MoneyChangeTipsUI tips = Node<MoneyChangeTipsUI>(root, "MoneyTips");
        tips.animVector = new[] { new Vector3(-40, 0, 0), new Vector3(0, 30, 0), new Vector3(40, 0, 0) };
        // The coin template is made with the two-argument constructor rather than Node, so it
        // isn't parented under the Store root.
        tips.money = new GameObject("Coin", false);
        tips.money.AddComponent<UISprite>();
        tips.money.AddComponent<TweenPosition>().duration = 1f;
        return root;
    }

    /// <summary>
    /// Returns a deferred builder so that Column chooses the parent and name. iabType defaults to
    /// Gold100 for items that don't give one.
    /// </summary>
    Action<GameObject, string> Item(MoneyType money, int num, int price, string label, ProductName iabType = ProductName.Gold100)
    {
        return (column, name) =>
        {
            ProductItemUI item = Node<ProductItemUI>(column, name);
            item.money = money;
            item.num = num;
            item.price = price;
            item.iabType = iabType;
            Node<UILabel>(Node(item.gameObject, "GoldBg"), "Label").text = label;
            // The whole item object is the button.
            Button(item.gameObject, item.Buy);
        };
    }

    void Column(GameObject store, string name, MoneyType type, string itemName, Action<GameObject, string> first, Action<GameObject, string> second)
    {
        ProductUI column = Node<ProductUI>(store, name);
        column.type = type;
        // The Up button starts inactive and the Down button active.
        column.upBtn = Button(column.gameObject, "Up", column.BtnClick, false);
        column.downBtn = Button(column.gameObject, "Down", column.BtnClick);
        // Names are built by string concatenation, such as "MoneyItem1" and "MoneyItem2".
        first(column.gameObject, itemName + 1);
        second(column.gameObject, itemName + 2);
        // The second item is placed 390 units below the first.
        column.transform.Find(itemName + 2).localPosition = new Vector3(0, -390, 0);
    }

    GameObject Race()
    {
        GameObject race = Node(null, "Race", false);
        race.AddComponent<NewBehaviourScript>();
        CarManger carManger = Node<CarManger>(race, "CarManger");
        // One inactive template per configured car, each given a CarControl that reads the chosen
        // car's config when it starts.
        carManger.car = Enumerable.Range(0, CarConfig.carPropertys.Length).Select(i => Prefab("PlayerCar" + i)).ToArray();
        foreach (GameObject car in carManger.car)
            car.AddComponent<CarControl>();
        Node<BGMove>(race, "Background");
        ItemsManger items = Node<ItemsManger>(race, "Items");
        items.smallOil = Prefab("SmallOil");
        items.bigOil = Prefab("BigOil");
        items.hpBox = Prefab("HpBox");
        items.gold = Prefab("Gold");

        Node<UILabel>(race, "Speed").gameObject.AddComponent<SpeedUI>();
        EngineSound engineSound = Node<EngineSound>(race, "EngineSound");
        engineSound.engineSource = Node<AudioSource>(engineSound, "EngineSource");
        // The engine clip is 3600 seconds long.
        engineSound.engineSource.clip = new AudioClip("engine", 3600f);

        GameObject camera = Node(race, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 5, -10);
        // Camera.main is assigned directly to this camera.
        Camera.main = camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        // SmoothFollow starts disabled.
        camera.AddComponent<SmoothFollow>().enabled = false;
        // The start countdown text is given the race camera.
        Node<UILabel>(race, "StartText").gameObject.AddComponent<StartGameUI>().camera = camera;

        StartGameModeUI mode = Fill(Node<StartGameModeUI>(race, "Mode"));
        // The mode panels Fill created are moved down to y -200.
        foreach (GameObject panel in new[] { mode.left, mode.right, mode.leftBottom, mode.rightBottom })
            panel.transform.localPosition = new Vector3(0, -200, 0);
        // The mode button is scaled to zero, so Shown reports it as hidden.
        mode.btn.transform.localScale = Vector3.zero;
        Node<UILabel>(race, "Time").gameObject.AddComponent<TimeUI>();
        SuspectHpUI suspectHp = Node<SuspectHpUI>(race, "SuspectHp");
        suspectHp.gameObject.AddComponent<UIProgressBar>();
        Node<UILabel>(suspectHp, "Label");
        GameOverUI gameOver = Node<GameOverUI>(race, "GameOver");
        gameOver.panel = Node(gameOver.gameObject, "Panel", false);
        gameOver.suspect = Node<UILabel>(gameOver.panel, "Suspect");
        gameOver.suspectMoney = Node<UILabel>(gameOver.panel, "SuspectMoney");
        Node<DifficultyManger>(race, "Difficulty");
        Fill(Node<HudTextManger>(race, "Hud"));
        // A y scale of 0 keeps the tips hidden as far as Shown is concerned.
        Fill(Node<GameMessageTips>(race, "Tips")).transform.localScale = new Vector3(1, 0, 1);
        EffectSoundManger sounds = Fill(Node<EffectSoundManger>(race, "Sounds"));
        // Four effect audio sources, named Source0 to Source3.
        sounds.effectSource = Enumerable.Range(0, 4).Select(i => Node<AudioSource>(sounds, "Source" + i)).ToArray();
        Node<CheckNetwork>(race, "Network");
        Fill(Node<ControlModel>(race, "Control"));
        Name name = Node<Name>(race, "SuspectName");
        name.obj = Node(race, "Suspect");
        // The object the suspect name follows sits 60 units ahead along z.
        name.obj.transform.localPosition = new Vector3(0, 1, 60);
        name.mUICamera = Node<Camera>(race, "UICamera");
        AdjustMapScale map = Node<AdjustMapScale>(race, "Map");
        map.stretch = Node(race, "Stretch").transform;
        // The map's stretch transform is scaled 1.25 on x.
        map.stretch.localScale = new Vector3(1.25f, 1, 1);
        return race;
    }

    static GameObject Prefab(string name)
    {
        // Templates are created inactive and aren't parented under the race root.
        return new GameObject(name, false);
    }

    // ---- the player's commands ----

    public static GameObject Find(string path)
    {
        // Splits at the first slash only, so "Garage/Attr/UnlockBtn" gives the root "Garage" and
        // the path "Attr/UnlockBtn" beneath it.
        string[] parts = path.Split(new[] { '/' }, 2);
        // Roots are matched by exact name in PlayerLoop.roots, and the first match wins.
        GameObject root = PlayerLoop.roots.FirstOrDefault(obj => obj.name == parts[0]);
        // A path with no slash returns the root itself, and an unknown root returns null.
        if (root == null || parts.Length == 1)
            return root;
        Transform found = root.transform.Find(parts[1]);
        return found == null ? null : found.gameObject;
    }

    /// <summary>Runs one command line; what goes wrong is told, not thrown.</summary>
    public void Command(string line)
    {
        // Runs of spaces collapse into one separator. A blank line does nothing and takes no frame
        // step.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            Run(words);
        }
        catch (Exception e)
        {
            // Errors such as a malformed number in wait or drag are printed as the exception type
            // and message. The URL report and the frame step at the end of Run are then skipped.
            output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    void Run(string[] words)
    {
        // The second word is looked up as a path for every command, but only click and show use
        // the result.
        GameObject obj = words.Length > 1 ? Find(words[1]) : null;
        // The key joins the verb and the word count, so "wait 2.5" becomes "wait/2". A wrong
        // number of arguments falls to the default case.
        switch (words[0] + "/" + words.Length)
        {
            case "click/2":
                // A click needs the object to be both registered and shown on screen.
                if (obj == null || !buttons.ContainsKey(obj))
                    output.WriteLine("no button at " + words[1]);
                else if (!Shown(obj))
                    output.WriteLine("the button at " + words[1] + " is not shown");
                else
                    buttons[obj]();
                break;
            case "drag/5":
                // Four numbers give the start x and y and the end x and y. The invariant culture
                // makes "1.5" parse the same under any locale.
                float[] p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                // Presses at the start point, then drags to the end point and releases there.
                PlayerLoop.Gui(EventType.MouseDown, new Vector2(p[0], p[1]));
                PlayerLoop.Gui(EventType.MouseDrag, new Vector2(p[2], p[3]));
                PlayerLoop.Gui(EventType.MouseUp, new Vector2(p[2], p[3]));
                break;
            case "back/1":
                output.WriteLine("back " + (BackEvent.Back() ? "handled" : "not handled"));
                break;
            case "wait/2":
                // Advances the game by the given number of seconds.
                PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "event/2":
            case "event/3":
            case "event/4":
                // Takes an event type, an optional parameter and an optional sender, each passed
                // as a string. For example, "event homepage_skip Carport" opens the garage.
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent(words[1], words.Length > 2 ? words[2] : null), words.Length > 3 ? words[3] : null);
                break;
            case "set/3":
                Set(words[1], words[2]);
                break;
            case "show/2":
                if (obj == null)
                    output.WriteLine("no object at " + words[1]);
                else
                    Show(obj, "");
                break;
            default:
                output.WriteLine("unknown command: " + string.Join(" ", words));
                break;
        }
        // A URL opened during the command is printed once, then cleared so it isn't reported
        // again.
        if (Application.openedURL != null)
            output.WriteLine("open " + Application.openedURL);
        Application.openedURL = null;
        // Takes the frame step Open asked for, so a screen opened by this command has started
        // before the next one.
        if (opened)
            PlayerLoop.Step(PlayerLoop.fixedDeltaTime);
        opened = false;
    }

    /// <summary>Whether the screen shows the object: active, and under nothing scaled to zero.</summary>
    static bool Shown(GameObject obj)
    {
        // Walks from the object up to its root. A zero x or y scale anywhere on the way hides it,
        // while z is ignored.
        for (Transform t = obj.transform; t != null; t = t.parent)
            if (t.localScale.x == 0 || t.localScale.y == 0)
                return false;
        // Only then does the active state of the whole chain decide.
        return obj.activeInHierarchy;
    }

    void Set(string member, string value)
    {
        // The last dot separates the type from the field, so "GlobalVariable.isSound" gives the
        // type "GlobalVariable" and the field "isSound". The dot > 0 test rejects names with no
        // dot or a leading dot.
        int dot = member.LastIndexOf('.');
        Type type = settable.FirstOrDefault(t => dot > 0 && t.Name == member.Substring(0, dot));
        // GetField finds public fields only, so a property such as currentCarModel cannot be set.
        FieldInfo field = type == null ? null : type.GetField(member.Substring(dot + 1));
        if (field == null)
        {
            output.WriteLine("cannot set " + member);
            return;
        }
        // Enums are parsed by member name. Other values are converted with the invariant culture,
        // so "set GlobalVariable.isSound false" stores false. The null target works because the
        // fields are static.
        field.SetValue(null, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    void Show(GameObject obj, string indent)
    {
        Transform t = obj.transform;
        // Marks an object whose own flag is off, whatever the state of its parents.
        string line = indent + obj.name + (obj.activeSelf ? "" : " (inactive)");
        // Only position, rotation or scale that differ from their defaults are printed.
        if (!t.localPosition.Equals(Vector3.zero))
            line += " pos " + t.localPosition;
        if (!t.localRotation.eulerAngles.Equals(Vector3.zero))
            line += " rot " + t.localRotation.eulerAngles;
        if (!t.localScale.Equals(Vector3.one))
            line += " scale " + t.localScale;
        // A component whose ToString is just its full type name adds nothing, so only components
        // with their own text are listed.
        foreach (Component component in obj.GetComponents())
            if (component.ToString() != component.GetType().FullName)
                line += " | " + component;
        output.WriteLine(line);
        // Depth-first, with each level indented two more spaces.
        foreach (Transform child in t.GetChildren())
            Show(child.gameObject, indent + "  ");
    }
}
