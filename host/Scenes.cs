/*
 * Builds every scene in code and registers one builder per build index with Engine: BuildMenu for
 * index 0, and BuildLevel for indices 1 to 4. BuildLevel makes the ground and props first, then
 * prefab templates under an inactive root, then the foot soldier, the M113 carrier, the tank, the
 * ally, the objective arrow, the fire buttons and MainStop, wiring their references to one another
 * by hand. Each builder sets its chosen inspector values first and only then calls Fill, because
 * Fill touches only slots that are still empty. Fill then gives every other slot a new object
 * named after the field, so the scripts start without nulls. Find and All are the lookups that
 * Shell uses to reach objects and components by name and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// The scenes, built in code as a finished Unity scene would hold them: the main menu at build
// index 0 and one level builder for build indices 1 to 4.
public static class Scenes
{
    /// <summary>
    /// Marks Unity's own types: Fill stops its walk up the class chain at the first one, and New
    /// returns null for any type outside it, so slots typed as game scripts stay empty.
    /// </summary>
    static readonly Assembly engine = typeof(UnityEngine.Object).Assembly;
    // Slots the scripts fill themselves while they run, so a scene leaves them empty.
    static readonly string[] foundAtRunTime = { "Target", "HeadPlayer", "TargetSoliderEgypt", "TargetPin", "TargetStopCar", "TargetEnemy" };

    public static void Register()
    {
        Engine.RegisterScene(0, BuildMenu);
        for (int i = 1; i <= 4; i++)
        {
            // A fresh copy for each pass: the lambda captures this variable, while the for loop's
            // i is one variable shared by all passes and ends at 5.
            int buildIndex = i;
            Engine.RegisterScene(buildIndex, () => BuildLevel(buildIndex));
        }
    }

    /// <summary>
    /// Yields every component of type T on every scene object, walking a copy of the object list,
    /// so objects that the caller creates or destroys during the loop do not break it.
    /// </summary>
    public static IEnumerable<T> All<T>()
    {
        foreach (GameObject g in Engine.SceneObjects.ToArray())
            foreach (T c in g.GetComponents<T>()) yield return c;
    }

    /// <summary>
    /// Returns the first active object with this name in scene order; failing that, the first
    /// inactive one; failing that, null. For example, if an inactive prefab and a live copy share a
    /// name, the live copy wins.
    /// </summary>
    public static GameObject Find(string name)
    {
        GameObject found = null;
        foreach (GameObject g in Engine.SceneObjects)
        {
            if (g.name != name) continue;
            if (g.activeInHierarchy) return g;
            if (found == null) found = g;
        }
        return found;
    }

    /// <summary>
    /// The position is set after parenting, so x, y and z are local to the parent. The tag is set
    /// only when one is given.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) g.tag = tag;
        return g;
    }

    /// <summary>
    /// Rotates about local x by pitch and about local y by yaw, with no roll; for example, yaw 180
    /// turns the point's forward from +z to -z.
    /// </summary>
    static Transform Point(string name, Transform parent, float x, float y, float z, float pitch = 0, float yaw = 0)
    {
        Transform t = Make(name, parent, x, y, z).transform;
        t.localRotation = Quaternion.Euler(pitch, yaw, 0);
        return t;
    }

    /// <summary>
    /// Offsets the box only along y. For example, Ground uses cy -0.5 and height 1, which puts its
    /// top face at y = 0.
    /// </summary>
    static BoxCollider Box(GameObject g, float cy, float sx, float sy, float sz)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.center = new Vector3(0, cy, 0);
        box.size = new Vector3(sx, sy, sz);
        return box;
    }

    static SphereCollider Sphere(GameObject g, float radius, bool trigger)
    {
        SphereCollider sphere = g.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
        return sphere;
    }

    static Rigidbody Body(GameObject g, bool gravity)
    {
        Rigidbody body = g.AddComponent<Rigidbody>();
        body.useGravity = gravity;
        return body;
    }

    // Fills every empty inspector slot of a script with a new object named after the field, as a
    // finished scene has them; arrays get room for every index the scripts use.
    static void Fill(object owner, Transform holder)
    {
        // Walks the script's own class and each script base class above it. DeclaredOnly keeps an
        // inherited field from being visited once per level.
        for (Type type = owner.GetType(); type != null && type.Assembly != engine; type = type.BaseType)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // These names are skipped even when their slot is empty.
                if (foundAtRunTime.Contains(f.Name)) continue;
                Type ft = f.FieldType;
                object value = f.GetValue(owner);
                if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
                {
                    // The cast uses Unity's null check, so a slot that is null or holds a
                    // destroyed object counts as empty. For a script type, New returns null and
                    // the slot stays empty.
                    if (!(UnityEngine.Object)value) f.SetValue(owner, New(ft, f.Name, holder));
                }
                else if (ft.IsArray)
                {
                    Type element = ft.GetElementType();
                    // An array that is still null gets 16 elements. An array the builder already
                    // sized keeps its length, and only its empty entries are filled; for example,
                    // AllImageKilledEnemy, sized 40, gets objects named AllImageKilledEnemy[0] to
                    // AllImageKilledEnemy[39].
                    Array array = (Array)value ?? Array.CreateInstance(element, 16);
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (typeof(UnityEngine.Object).IsAssignableFrom(element) && !(UnityEngine.Object)array.GetValue(i))
                            array.SetValue(New(element, f.Name + "[" + i + "]", holder), i);
                        // Null strings inside string arrays become empty strings, as they do for
                        // single string fields.
                        if (element == typeof(string) && array.GetValue(i) == null) array.SetValue("", i);
                    }
                    // Written back because the array may be the new one made above.
                    f.SetValue(owner, array);
                }
                else if (ft == typeof(string) && value == null)
                {
                    f.SetValue(owner, "");
                }
                else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && ft != typeof(string))
                {
                    // A nested serializable class that is still null is created with its
                    // parameterless constructor, then its own fields are filled, with new objects
                    // going under the same holder.
                    if (value == null)
                    {
                        value = Activator.CreateInstance(ft);
                        f.SetValue(owner, value);
                    }
                    // Generic types are created but their fields are not walked.
                    if (!ft.IsGenericType) Fill(value, holder);
                }
            }
        }
    }

    /// <summary>
    /// Makes the placeholder for one slot. GameObjects and Transforms become a new child of the
    /// holder; any other component is added to a new child through AddComponent; other Unity
    /// objects are constructed directly and named after the slot.
    /// </summary>
    static object New(Type type, string name, Transform holder)
    {
        if (type.Assembly != engine) return null;
        if (type == typeof(GameObject)) return Make(name, holder);
        if (type == typeof(Transform)) return Make(name, holder).transform;
        if (typeof(Component).IsAssignableFrom(type))
        {
            MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
            return add.Invoke(Make(name, holder), null);
        }
        // Material is built through its name constructor instead of the parameterless path below.
        if (type == typeof(Material)) return new Material(name);
        UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type);
        o.name = name;
        return o;
    }

    /// <summary>
    /// Calls make once for each index from 0 up. The elements are separate objects only when make
    /// builds a new one on each call; Many(5, i =&gt; effect) repeats one object five times.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make)
    {
        T[] all = new T[count];
        for (int i = 0; i < count; i++) all[i] = make(i);
        return all;
    }

    /// <summary>
    /// Returns the same object so that the call can sit inside an expression.
    /// </summary>
    static GameObject Inactive(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The Text is a child of the panel, so while the panel is inactive the Text is not active in
    /// the hierarchy, and Shell's show command skips it.
    /// </summary>
    static Text TextOn(GameObject panel, string name)
    {
        return Make(name, panel.transform).AddComponent<Text>();
    }

    static Color[] Colors()
    {
        // A new array on each call (green, yellow, red), so no two scripts share one array.
        return new Color[] { new Color(0.2f, 0.8f, 0.2f), new Color(0.9f, 0.8f, 0.1f), new Color(0.8f, 0.2f, 0.2f) };
    }

    static void BuildMenu()
    {
        GameObject holder = Make("HomeMainMenu", null);
        HomeMainMenu menu = holder.AddComponent<HomeMainMenu>();
        // These slots are set before Fill so that it leaves them as they are.
        menu.AllBuy = new int[] { 1, 0, 0, 0, 0 };
        menu.Rand = new List<int> { 0, 1, 2, 3 };
        menu.TypeWatchAD = new bool[3];
        menu.DataThisTheWapean = new HomeMainMenu.DataThisWapean { AllText = new float[7] };
        menu.AllTextLevel = Many(4, i => Make("AllTextLevel[" + i + "]", holder.transform).AddComponent<Text>());
        // Five weapon objects are spaced 2 units apart along x, at x = 0, 2, 4, 6 and 8.
        menu.AllWeapon = Many(5, i => Make("AllWeapon[" + i + "]", holder.transform, i * 2, 0, 0));
        menu.PosLerpWeapon = new Vector3(0, 0, -2);
        menu.SpeedRotate = 1;
        menu.AllColroArmor = Colors();
        menu.ImageLoading = Inactive(Make("ImageLoading", holder.transform)).AddComponent<Image>();
        menu.Text_youRente = Inactive(Make("Text_youRente", holder.transform)).AddComponent<Text>();
        // The text is set while its object is inactive; it shows once something activates it.
        menu.Text_youRente.text = "You rented this weapon";
        menu.ObjMessageCanvas = Inactive(Make("ObjMessageCanvas", holder.transform));
        menu.TextMassage = TextOn(menu.ObjMessageCanvas, "TextMassage");
        menu.SellectWeapon = true;
        Fill(menu, holder.transform);
        // Entries 8 to 11 exist only after Fill has made them, so this line has to stay after
        // Fill.
        for (int i = 8; i <= 11; i++) menu.AllOBJLevels[i].SetActive(false);

        // A separate root, whose filled slots become children of the Share object itself.
        ShareAndRate share = Make("Share", null).AddComponent<ShareAndRate>();
        Fill(share, share.transform);
    }

    /// <summary>
    /// Builds one level. buildIndex becomes both level numbers on MainStop, so every level has the
    /// same layout and differs only in that number.
    /// </summary>
    static void BuildLevel(int buildIndex)
    {
        GameObject stopHolder = Make("MainStop", null);
        MainStop stop = stopHolder.AddComponent<MainStop>();
        // Templates under this inactive root are not active in the hierarchy, and Find prefers
        // active objects, so a name lookup finds a live copy ahead of its template.
        Transform prefabs = Inactive(Make("Prefabs", null)).transform;

        // The world, +z ahead of the player.
        Box(Make("Ground", null, 0, 0, 0, "Terrain"), -0.5f, 400, 1, 400);
        // Tags are placed on empty markers, which have no collider.
        Make("AllPin", null, 0, 0, 20, "AllPin");
        Make("POS_Car", null, 0, 0, 30, "POS_Car");
        // Yaw 180 turns the spawn point's forward to -z, back toward the player, from 100 units
        // ahead.
        Transform carSpawn = Point("POSShowCar", null, 0, 0, 100, 0, 180);
        // The box spans x 7.5 to 8.5, y 0 to 2 and z 10 to 14.
        Box(Make("Wall", null, 8, 0, 12, "Block1"), 1, 1, 2, 4);
        // Across the right of the road, higher than a car's Forwod ray: cars in that lane halt on it.
        Box(Make("Roadblock", null, 7, 0, 80), 2, 11, 4, 1);
        GameObject friendly = Make("Friendly", null, -15, 0, 15);
        friendly.layer = 12;
        Box(friendly, 1, 2, 2, 2);
        Box(Make("AmmoBox", null, -3, 0, 1, "BoxAmmo"), 0.5f, 1, 1, 1);
        RenderSettings.skybox = new Material("Skybox");
        // The rotating sky is a separate root from the skybox material it turns.
        Make("Sky", null).AddComponent<RoteteSky>().rot = 2;

        // Prefabs, kept under an inactive root as assets are.
        GameObject effect = Make("Effect", prefabs);
        // One short-lived effect template goes into every effect, sound and explosion slot below.
        effect.AddComponent<DestroyGameObject>().TimeDestroy = 2;
        GameObject bullet = Make("Bullet", prefabs);
        // Bullets fly without gravity; the casing and corpse bodies below fall.
        Rigidbody bulletBody = Body(bullet, false);
        Sphere(bullet, 0.05f, false);
        bullet.AddComponent<DestroyBullet>();
        GameObject casing = Make("Casing", prefabs);
        Rigidbody casingBody = Body(casing, true);
        Sphere(casing, 0.02f, false);
        casing.AddComponent<DestroyBullet>();
        GameObject corpse = Make("Corpse", prefabs);
        Rigidbody corpseBody = Body(corpse, true);
        Sphere(corpse, 0.3f, false);
        corpse.AddComponent<DestroyGameObject>();
        // The three grenade kinds differ only in their two flags; all three share the same effect.
        Rigidbody hand = Grenade(prefabs, "HandGrenade", effect, false, false);
        Rigidbody gas = Grenade(prefabs, "GasGrenade", effect, true, false);
        Rigidbody m4a1 = Grenade(prefabs, "M4A1Grenade", effect, false, true);
        GameObject blast = Make("TankBlast", prefabs);
        ExplosionTank explosionTank = blast.AddComponent<ExplosionTank>();
        // Radius 6 trigger on a kinematic body: it detects overlaps without being pushed.
        explosionTank.ThisSphereCollider = Sphere(blast, 6, true);
        Body(blast, false).isKinematic = true;
        GameObject soldier = Soldier(prefabs, effect);
        // The passenger is built before the car because the car holds it as its Enemy.
        GameObject passenger = Passenger(prefabs, effect);
        GameObject car = Car(prefabs, effect, passenger);

        // The foot soldier: the rig's body is tagged Player, its head holds the Player script.
        GameObject footRig = Make("FootRig", null, 0, 0, 0, "Player");
        // The head sits 1.2 above the rig's origin and carries the Player script, its collider and
        // the HeadPlayer tag.
        GameObject head = Make("HeadPlayer", footRig.transform, 0, 1.2f, 0, "HeadPlayer");
        Box(head, 0, 0.8f, 0.8f, 0.8f);
        Player player = head.AddComponent<Player>();
        player.ScriptMianStop = stop;
        player.Control_Player = new Player.PlayerControl();
        player.Control_Player.Head = Point("Head", head.transform, 0, 0, 0, 359);
        // Every gun and grenade point below is a child of this transform, so they all turn with
        // it.
        Transform aim = Point("RotateSllowHead", head.transform, 0, 0, 0, 359);
        player.Control_Player.RotateSllowHead = aim;
        player.WP = new Player.Wapean_Player();
        player.WP.Ammo = 30;
        player.WP.AllAmmo = 4;
        player.WP.IntgerGranada = 4;
        player.WP.IntgerGranadaGass = 4;
        player.WP.AllBuy = new int[5];
        // Arrays sized here keep their lengths through Fill, which then fills all 40, 4, 4, 5 and
        // 6 entries rather than making 16.
        player.WP.All_UI_Bullet = new GameObject[40];
        player.WP.UIGranada = new GameObject[4];
        player.WP.UIGranadaGass = new GameObject[4];
        player.WP.AllWeapon = new GameObject[5];
        player.WP.ImagesGranada = new Image[6];
        player.WP.POSFireGun = Point("POSFireGun", aim, 0.15f, -0.1f, 0.3f);
        player.WP.POSTillBullet = Point("POSTillBullet", aim, 0, 0, 0.6f);
        player.WP.PosNullRosasa = Point("PosNullRosasa", aim, 0.3f, 0, 0.5f);
        player.WP.Pos_Granada = Point("Pos_Granada", aim, 0, 0, 1);
        player.WP.PosShootGranada = Point("PosShootGranada", aim, 0, 0, 1);
        player.WP.EffetFireGun = effect;
        player.WP.AudioReload = effect;
        player.WP.AllAudioClipFireGun = Many(5, i => effect);
        player.WP.EffectsEndGun = Many(4, i => effect);
        // The casing body fills ObjNullRosasa and the bullet body fills ObjTillRosasa; the carrier
        // below uses the same two bodies.
        player.WP.ObjNullRosasa = casingBody;
        player.WP.ObjTillRosasa = bulletBody;
        player.WP.Granada = hand;
        player.WP.Rid_GranadaGass = gas;
        player.WP.ObjForShootGranada = m4a1;
        player.WP.TowColorRedOrWhite = new Color[] { Color.white, Color.red, Color.green };
        player.HealthPlayer = new Player.DataHelthPlayer();
        player.HealthPlayer.AllColorDurability = Colors();
        player.HealthPlayer.PlayerDit = corpseBody;

        // The M113 carrier: hull tagged HeadPlayer, its gun turned about the turret's z axis.
        GameObject m113 = Make("M113", null, 0, 0, 0, "HeadPlayer");
        Box(m113, 1, 2.5f, 2, 5);
        // The child is tagged Player while the hull is tagged HeadPlayer, the same split of tags
        // as the foot rig and its head.
        Make("M113Body", m113.transform, 0, 0, 0, "Player");
        Modaraha_Player carrier = m113.AddComponent<Modaraha_Player>();
        HealthPlayer_M133 carrierHealth = m113.AddComponent<HealthPlayer_M133>();
        carrier.ScriptMianStop = stop;
        carrier.RotateM113 = new Modaraha_Player.RotareModaraha();
        carrier.RotateM113.HeadRotate = Point("HeadRotate", m113.transform, 0, 2, 0, 270);
        Transform turret = Point("WeaponRotateAxisY", m113.transform, 0, 1.6f, 1, 270);
        carrier.RotateM113.WeaponRotateAxisY = turret;
        carrier.RotateM113.SppedFllow = 5;
        carrier.FireGunM113 = new Modaraha_Player.FireM113();
        // Children of the turret, turned a further 90 in yaw, so they follow whatever rotation the
        // script gives the turret.
        carrier.FireGunM113.PosFireGun = Point("PosFireGun", turret, 0, 0, 0, 90);
        carrier.FireGunM113.PosBulletNull = Point("PosBulletNull", turret, 0.3f, 0, 0, 90);
        carrier.FireGunM113.BulletLine = bulletBody;
        carrier.FireGunM113.TheBulletNull = casingBody;
        carrier.FireGunM113.ThisAllEffectFireGun = Many(4, i => effect);
        carrier.FireGunM113.TowColorRedOrWhite = new Color[] { Color.white, Color.red, Color.green };
        carrierHealth.ScriptMianStop = stop;
        carrierHealth.AllColorDurability = Colors();
        carrierHealth.DamegeHealth = 10;
        carrierHealth.ShakeAmuend = 0.3f;
        carrierHealth.DitPlayerInModarha = effect;
        // Deactivated only after its wiring is finished; AllObj_SellectPlayer[0] still refers to
        // it.
        m113.SetActive(false);

        // The tank: hull tagged HeadPlayer, the cannon's camera aims the shot.
        GameObject tank = Make("Tank", null, 0, 0, 0, "HeadPlayer");
        Box(tank, 1, 3, 2, 6);
        Make("TankBody", tank.transform, 0, 0, 0, "Player");
        TankScript tankScript = tank.AddComponent<TankScript>();
        tankScript.ScriptMainStop = stop;
        tankScript.ThisClaasForRotate = new TankScript.ForRotate();
        tankScript.ThisClaasForRotate.A_HeadCannonTank = Point("A_HeadCannonTank", tank.transform, 0, 2, 0, 270);
        tankScript.ThisClaasForRotate.BLerpCannonTank = Point("BLerpCannonTank", tank.transform, 0, 2, 0, 270);
        tankScript.ThisClaasForRotate.A_Cannon = Point("A_Cannon", tank.transform, 0, 2, 1, 270);
        tankScript.ThisClaasForRotate.B_LerpCannon = Point("B_LerpCannon", tank.transform, 0, 2, 1, 270);
        // The lerp point and the camera start at the same local spot, 1.6 up and 2 ahead.
        tankScript.ThisClaasForRotate.LerpCamera = Point("LerpCamera", tank.transform, 0, 1.6f, 2);
        tankScript.ThisClaasForRotate.ThisCameraTank = Make("TankCamera", tank.transform, 0, 1.6f, 2).AddComponent<Camera>();
        tankScript.ThisClaasForRotate.SliderForZoomCannon = Make("SliderForZoomCannon", tank.transform).AddComponent<Slider>();
        tankScript.ThisClaasForRotate.SliderForZoomCannon.value = 60;
        tankScript.ThisClaasForFireCannon = new TankScript.ForeFire();
        tankScript.ThisClaasForFireCannon.InstaExplosion = blast;
        tankScript.ThisClaasForFireCannon.ColorPoint = new Color[] { Color.white, Color.red };

        // Baiyommy, the ally, beside the player.
        GameObject allyObject = Make("Baiyommy", null, 2, 0, 0, "Ferind_Player");
        Box(allyObject, 0.9f, 0.8f, 1.8f, 0.8f);
        Make("Head_Ferind", allyObject.transform, 0, 1.6f, 0, "Head_Ferind");
        Ferinds_Player ally = allyObject.AddComponent<Ferinds_Player>();
        // The same string as the soldier template's tag and as the arrow's NameEnemys below.
        ally.NameTarget = "Enemy_City";
        ally.RangeTheGizome = 40;
        ally.ShakeAmuend = 0.3f;
        ally.FireGun = Point("FireGun", allyObject.transform, 0, 1.4f, 0.2f);
        ally.LerpPosFire = Point("LerpPosFire", allyObject.transform, 0, 1.4f, 0.2f);
        ally.BulletNull = bulletBody;
        ally.Effects = Many(4, i => effect);
        ally.DitFerindPlayer = effect;
        // Nine lines here and nine clips below.
        ally.AllStringText = new string[] {
            "Good shot!", "Watch out!", "Another car is coming!", "Don't shoot there, those are ours!",
            "Don't hold the trigger so long!", "A car is coming!", "Nice, the car is burning!",
            "That car won't move again!", "We are running out of ammo!" };
        ally.AllWords = Many(9, i => new AudioClip { name = "AllWords[" + i + "]" });
        // The foot soldier, the carrier and the tank all share this one ally.
        player.Script_FerindsPlayer = ally;
        carrier.Scriptferinds_Player = ally;
        tankScript.Scriptferinds_Player = ally;

        // The objective arrow and the two fire buttons.
        GameObject arrowHolder = Make("ArrawMap", null);
        ArrawMap arrow = arrowHolder.AddComponent<ArrawMap>();
        arrow.ScriptMainStop = stop;
        arrow.NameEnemys = "Enemy_City";
        arrow.RangeForSellectTarget = 60;
        // The button's parent is named after slot 2 of AllObj_SellectPlayer and is placed there
        // below. Because slots 0, 1, 2, 6 and 12 are set by hand, Fill makes new objects only for
        // the other ten of the 15 slots.
        ButtonWapean fire = Make("FireButton", Make("AllObj_SellectPlayer[2]", stopHolder.transform).transform).AddComponent<ButtonWapean>();
        fire.LanchScriptPlayer = true;
        fire.PlayerScript = player;
        player.WP.ButtonFireGun = fire;
        ButtonWapean fireM113 = Make("FireButtonM113", Make("AllObj_SellectPlayer[6]", stopHolder.transform).transform).AddComponent<ButtonWapean>();
        fireM113.LanchScriptPlayerM113 = true;
        fireM113.Player_M113 = carrier;

        // MainStop's inspector.
        stop.NamberLevel = buildIndex;
        stop.YouNamberLevel = buildIndex;
        stop.AllowSellect = true;
        stop.AllScore = 10;
        stop.NowInstantiate = 10;
        stop.Car_Instantiate = true;
        stop.EnemyCity_Instantiate = true;
        stop.AllowDifferenceOfNightAndDay = true;
        stop.rot = 2;
        stop.ScriptPlayer = player;
        stop.Script_FerindsPlayer = ally;
        stop.ThisTankScript = tankScript;
        stop.M113_Player = carrier;
        stop.ObjCar = car;
        stop.TheEnemy = soldier;
        // One spawn point for cars.
        stop.POSShowCar = new Transform[] { carSpawn };
        stop.Tyep_Instantiate = new bool[2];
        stop.TheTotalNumber = new List<int> { 10, 12, 8, 14, 16, 18, 20, 22 };
        stop.TheMessageOfGeneral = new string[2];
        stop.PosTheSun = new Vector3[] { new Vector3(50, 30, 0), new Vector3(10, 200, 0), new Vector3(170, 30, 0), new Vector3(350, 100, 0) };
        stop.AllSkysThisScene = Many(4, i => new Material("Sky" + i));
        stop.BoolsGerphic = Many(3, i => Make("BoolsGerphic[" + i + "]", stopHolder.transform));
        // All 40 entries start null; Fill creates them, and the loop after Fill hides each one.
        // Iterating before Fill would reach null entries.
        stop.AllImageKilledEnemy = new GameObject[40];
        stop.AllObj_SellectPlayer = new GameObject[15];
        stop.AllObj_SellectPlayer[0] = m113;
        stop.AllObj_SellectPlayer[1] = footRig;
        stop.AllObj_SellectPlayer[2] = fire.transform.parent.gameObject;
        stop.AllObj_SellectPlayer[6] = fireM113.transform.parent.gameObject;
        stop.AllObj_SellectPlayer[12] = tank;
        stop.ScrollSound = Make("ScrollSound", stopHolder.transform).AddComponent<Slider>();
        stop.ScrollSound.value = 100;
        stop.ScrollHeadRotate = Make("ScrollHeadRotate", stopHolder.transform).AddComponent<Slider>();
        stop.ScrollHeadRotate.value = 23;
        stop.ObjMessageTarget = Inactive(Make("ObjMessageTarget", stopHolder.transform));
        stop.ObjMessageMeneral = Inactive(Make("ObjMessageMeneral", stopHolder.transform));
        stop.AllTextMessageOfTheGeneral = Many(2, i => TextOn(stop.ObjMessageMeneral, "AllTextMessageOfTheGeneral[" + i + "]"));
        stop.ManyKill = TextOn(stop.ObjMessageTarget, "ManyKill");
        stop.PriceKillEnemy = TextOn(stop.ObjMessageTarget, "PriceKillEnemy");
        stop.MainGameOverOrVictory = Inactive(Make("MainGameOverOrVictory", stopHolder.transform));
        stop.Mains = Many(2, i => Inactive(Make("Mains[" + i + "]", stopHolder.transform)));
        stop.DataVictoryOrGameOver = new MainStop.DataGorV();
        stop.DataVictoryOrGameOver.OrderOrder = new bool[] { true, false, false, true, true, false };
        stop.DataVictoryOrGameOver.Main_Victory = Inactive(Make("Main_Victory", stop.MainGameOverOrVictory.transform));
        stop.DataVictoryOrGameOver.Main_GameOver = Inactive(Make("Main_GameOver", stop.MainGameOverOrVictory.transform));
        stop.DataVictoryOrGameOver.MainLevelAmount = Inactive(Make("MainLevelAmount", stop.MainGameOverOrVictory.transform));
        stop.DataVictoryOrGameOver.buttonNextLevel = Inactive(Make("buttonNextLevel", stop.MainGameOverOrVictory.transform));
        // This text hangs under ObjMessageTarget rather than under MainLevelAmount like its two
        // neighbours.
        stop.DataVictoryOrGameOver.UILevelNamber = TextOn(stop.ObjMessageTarget, "UILevelNamber");
        stop.DataVictoryOrGameOver.CauseOfLoss = TextOn(stop.DataVictoryOrGameOver.Main_GameOver, "CauseOfLoss");
        stop.DataVictoryOrGameOver.UI_Sabject = TextOn(stop.DataVictoryOrGameOver.Main_Victory, "UI_Sabject");
        stop.DataVictoryOrGameOver.UI_Kill = TextOn(stop.DataVictoryOrGameOver.Main_Victory, "UI_Kill");
        stop.DataVictoryOrGameOver.UI_Reward = TextOn(stop.DataVictoryOrGameOver.Main_Victory, "UI_Reward");
        stop.DataVictoryOrGameOver.UI_yourLevelNow = TextOn(stop.DataVictoryOrGameOver.MainLevelAmount, "UI_yourLevelNow");
        stop.DataVictoryOrGameOver.UINextLevel = TextOn(stop.DataVictoryOrGameOver.MainLevelAmount, "UINextLevel");

        // The Fill calls come after every explicit assignment; new objects go under the holder
        // named in each call.
        Fill(stop, stopHolder.transform);
        foreach (GameObject icon in stop.AllImageKilledEnemy) icon.SetActive(false);
        Fill(player, head.transform);
        Fill(carrier, m113.transform);
        Fill(carrierHealth, m113.transform);
        Fill(tankScript, tank.transform);
        Fill(ally, allyObject.transform);
        Fill(arrow, arrowHolder.transform);
        // New returns null for script types, so a script-typed slot not set above stays empty on
        // these buttons.
        Fill(fire, fire.transform);
        Fill(fireM113, fireM113.transform);
    }

    /// <summary>
    /// Two spheres: a small solid one for collisions and a radius-5 trigger that starts disabled.
    /// StartEx is true for every kind except gas. The Rigidbody is returned because the player's
    /// grenade slots take a body.
    /// </summary>
    static Rigidbody Grenade(Transform prefabs, string name, GameObject effect, bool gas, bool m4a1)
    {
        GameObject g = Make(name, prefabs);
        Rigidbody body = Body(g, true);
        Sphere(g, 0.1f, false);
        Granada grenade = g.AddComponent<Granada>();
        // The trigger is a second SphereCollider on the same object, separate from the 0.1 one
        // above.
        grenade.SphereCollider = Sphere(g, 5, true);
        grenade.SphereCollider.enabled = false;
        grenade.Granada_GassMosaul = gas;
        grenade.Granada_M4A1 = m4a1;
        grenade.StartEx = !gas;
        grenade.Explosion = effect;
        grenade.EffectPartical = effect;
        return body;
    }

    static GameObject Soldier(Transform prefabs, GameObject effect)
    {
        // Tagged Enemy_City, the name the ally and the arrow look for.
        GameObject g = Make("Soldier", prefabs, 0, 0, 0, "Enemy_City");
        Box(g, 1, 1.2f, 2, 1.2f);
        g.AddComponent<NavMeshAgent>().speed = 5;
        Enemy_City enemy = g.AddComponent<Enemy_City>();
        // EnemyMovement, DataFireGun and ThisIsVhealthEnemy are used without being created here,
        // so they must already be non-null once AddComponent returns.
        enemy.EnemyMovement.TypeMove1 = true;
        enemy.EnemyMovement.RangeTheGizome = 200;
        enemy.DataFireGun.PosFireGun = Point("PosFireGun", g.transform, 0, 1.5f, 0.3f);
        enemy.DataFireGun.PosForLoopFireGun = Point("PosForLoopFireGun", g.transform, 0, 1.5f, 0.3f);
        enemy.DataFireGun.TimeFireGun = 0.3f;
        enemy.DataFireGun.ShakeAmuend = 6;
        enemy.DataFireGun.EffectGun = Many(2, i => effect);
        enemy.ThisIsVhealthEnemy.DitThisEnemy = Many(2, i => effect);
        enemy.ThisIsVhealthEnemy.EffectBlood = effect;
        // Created inactive.
        enemy.ThisIsVhealthEnemy.CanvasCircle = Inactive(Make("CanvasCircle", g.transform));
        Fill(enemy, g.transform);
        return g;
    }

    static GameObject Passenger(Transform prefabs, GameObject effect)
    {
        GameObject g = Make("Passenger", prefabs, 0, 0, 0, "Enemy");
        Box(g, 1, 1, 2, 1);
        // The agent keeps its default speed.
        g.AddComponent<NavMeshAgent>();
        Enemy enemy = g.AddComponent<Enemy>();
        enemy.EnemyMovement.Spped = 0.5f;
        enemy.EnemyMovement.aAandomPlace = true;
        enemy.EnemyMovement.Range = 8;
        enemy.DataFireGun.PosFireGun = Point("PosFireGun", g.transform, 0, 1.5f, 0.3f);
        enemy.DataFireGun.PosForLoopFireGun = Point("PosForLoopFireGun", g.transform, 0, 1.5f, 0.3f);
        enemy.DataFireGun.ShakeAmuend = 5;
        enemy.DataFireGun.EffectGun = Many(2, i => effect);
        enemy.ThisIsVhealthEnemy.DitThisEnemy = Many(2, i => effect);
        Fill(enemy, g.transform);
        return g;
    }

    static GameObject Car(Transform prefabs, GameObject effect, GameObject passenger)
    {
        GameObject g = Make("Car", prefabs, 0, 0, 0, "Car");
        Car car = g.AddComponent<Car>();
        // The body is added before the box collider and is kept as RigidCar.
        car.RigidCar = Body(g, true);
        Box(g, 1, 2.2f, 2, 4.4f);
        car.ThisCar = g;
        car.SppedCar = 5;
        car.SppedWheel = 10;
        car.AllowStartWalkCar = true;
        car.Enemy = passenger;
        car.Explosion = effect;
        // 2.7 above the car's origin and 2.3 ahead, just past the box's front face at z = 2.2.
        car.Forwod = Point("Forwod", g.transform, 0, 2.7f, 2.3f);
        car.ShowFire = Inactive(Make("ShowFire", g.transform));
        // Even indices go on the left (x -2), odd ones on the right (x 2), the first two in front
        // (z 1) and the last two behind (z -1); index 3, for example, is at (2, 0, -1).
        car.PosPassengers = Many(4, i => Point("PosPassengers[" + i + "]", g.transform, i % 2 == 0 ? -2 : 2, 0, i < 2 ? 1 : -1));
        car.Wheels = Many(4, i => Point("Wheel" + i, g.transform, i % 2 == 0 ? -0.9f : 0.9f, 0.4f, i < 2 ? 1.4f : -1.4f));
        // Each wheel collider sits at the same spot as the wheel point with the same index.
        car.AllWheelsC = Many(4, i => Make("WheelCollider" + i, g.transform, i % 2 == 0 ? -0.9f : 0.9f, 0.4f, i < 2 ? 1.4f : -1.4f).AddComponent<WheelCollider>());
        car.AllColorCar = Many(3, i => new Material("CarColor" + i));
        g.AddComponent<EasySuspension>();
        RearWheelDrive drive = g.AddComponent<RearWheelDrive>();
        Fill(car, g.transform);
        // The drive script is filled too, with its placeholders under the car.
        Fill(drive, g.transform);
        return g;
    }
}
