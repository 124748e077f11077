/*
 * The host's part: each scene that the scripts load, made in code with the game's own components
 * and the field values that the editor would have saved. Sprites are blank placeholders named
 * after their fields; prefabs wait under an inactive holder, out of play, as assets do.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder prints Scene and its name, then builds the objects; the keys are scene names
    /// matched exactly, case included, as operations in lower case shows.
    /// </summary>
    public static void Register()
    {
        var scenes = new Dictionary<string, Action>
        {
            ["Menu"] = Menu,
            ["LevelSelector"] = LevelSelector,
            ["Sample"] = Sample,
            ["operations"] = Operations,
            ["DropdownSample"] = DropdownSample,
        };
        // Each pass of the loop has its own scene variable, so every closure builds its own scene.
        foreach (var scene in scenes)
            SceneManager.builders[scene.Key] = () =>
            {
                Console.WriteLine("Scene " + scene.Key);
                scene.Value();
            };
    }

    static void Menu()
    {
        // Each Make creates an active root object; these assignments give the game's components
        // the references that the editor's saved fields would.
        var menu = Make<MenuInicial>("Menu");
        menu.inicio = Make<Button>("Iniciar");
        Make<TextMeshProUGUI>("Label", menu.inicio.gameObject);
        menu.Niveles = Make<Button>("Niveles");
        menu.practice = Make<Button>("Practicar");
        menu.Reset = Make<Button>("Reiniciar");
        // reiniciar is the Reset button's own object, not a separate one.
        menu.reiniciar = menu.Reset.gameObject;
        menu.Salirs = Make<Button>("Salir");
        var slider = Make<Slider>("Volumen");
        // Music sits on the slider's object and is pointed back at that slider.
        slider.gameObject.AddComponent<Music>().sliderVolumen = slider;
        Make<AudioSource>("music").gameObject.AddComponent<MusicDOntdestroy>();
    }

    static void LevelSelector()
    {
        // The prefab lives under an inactive holder, so its components are not woken here; copies
        // made by Instantiate are woken instead, and Engine.Copy points each copy's botones at its
        // own Button.
        var prefab = Child("LevelButton", Prefabs());
        prefab.AddComponent<Butons>().botones = prefab.AddComponent<Button>();
        Make<TextMeshProUGUI>("Label", prefab);
        var menu = Make<MenuLevel>("MenuLevel");
        menu.ButtonsPrefab = prefab;
        // Content is a plain active root for the menu to put its buttons under.
        menu.parentObject = Child("Content", null).transform;
        Back();
    }

    static void Sample()
    {
        Make<Camera>("Main Camera").transform.position = new Vector3(0f, 0f, -10f);
        // Art fills Background's Sprite fields with named placeholders before the Image is added.
        Art(Make<Background>("Background")).gameObject.AddComponent<Image>();

        var dialogue = Child("Dialogue", null);
        var manager = Make<DialogueManager>("DialogueManager");
        manager.canvas = dialogue;
        manager.dialogueText = Make<TextMeshProUGUI>("DialogueText", dialogue);
        manager.dialogueText.gameObject.AddComponent<HypperlinkDetector>();
        // A click on Continue goes straight to DisplayNextSentence.
        Make<Button>("Continue", dialogue).onClick.AddListener(manager.DisplayNextSentence);
        Make<Gamelvl>("Gamelvl");

        // Map starts inactive, so none of the components added below it get Awake or OnEnable
        // until it is activated; the manager holds it as grid.
        var map = manager.grid = Child("Map", null, false);
        var grid = map.AddComponent<GridCam>();
        // The tile prefab gets its own inactive holder; its tile field points at the prefab, and
        // Engine.Copy turns that into the copy in each instance.
        var tile = Child("Tile", Prefabs());
        Art(tile.AddComponent<Tiles>()).tile = tile;
        tile.AddComponent<SpriteRenderer>();
        Make<TextMeshPro>("Text", tile);
        grid.gridCellPrefab = tile;
        grid.TileMap = Child("TileMap", map);
        // parentObject is the transform of the same TileMap object.
        grid.parentObject = grid.TileMap.transform;
        grid.panelXY = Child("PanelXY", map);
        grid.textoTMPX = Make<TextMeshProUGUI>("ClueX", grid.panelXY);
        grid.textoTMPY = Make<TextMeshProUGUI>("ClueY", grid.panelXY);
        grid.X = Make<TextMeshProUGUI>("X", map);
        grid.Y = Make<TextMeshProUGUI>("Y", map);
        // Signos gets a named sprite, so show prints it.
        var signs = Make<Image>("Signos", map);
        signs.sprite = new Sprite("signos");
        grid.signos = signs.gameObject;
        grid.Palas = Make<TextMeshProUGUI>("Palas", map);
        // Each guide button opens its address through its OpenUrlGuia on click; EjeY is given no
        // address.
        var guides = Make<GuiasScroll>("Guias", map);
        guides.EjeY = Guide("EjeY", guides, null);
        guides.Suma = Guide("Suma", guides, "https://www.youtube.com/watch?v=ZzgQ9OCULzo");
        guides.Resta = Guide("Resta", guides, "https://www.youtube.com/watch?v=BuKpDUH9f3Q");
        guides.Multi = Guide("Multi", guides, "https://youtu.be/aEh9WnqiyAg?si=cBj2aCtaEXtl6ZYD");
        guides.Division = Guide("Division", guides, "https://www.youtube.com/watch?v=mQ4wKV9_pZs");
        guides.negativos = Guide("negativos", guides, "https://www.youtube.com/watch?v=mQ4wKV9_pZs");
        guides.parentesis = Guide("parentesis", guides, "https://www.youtube.com/watch?v=RZzyWljhMEw");
        guides.signos = Guide("signos", guides, "https://www.youtube.com/watch?v=6f40XK7nssY");

        // The end panel starts hidden under Reiniciar, with a message and the Si and No buttons
        // for Operation.
        var ending = grid.Reiniciar = Child("Reiniciar", null, false);
        Make<TextMeshProUGUI>("Message", ending);
        var operation = ending.AddComponent<Operation>();
        operation.Si = Make<Button>("Si", ending);
        operation.No = Make<Button>("No", ending);

        // The pause button is an active root; the menu with Resume, Restart and Exit starts
        // inactive.
        var pause = Make<QuestHuB>("QuestHuB");
        pause.openB = Make<Button>("Pause");
        pause.pauseMenuUI = Child("PauseMenu", null, false);
        pause.resumeB = Make<Button>("Resume", pause.pauseMenuUI);
        pause.RestartB = Make<Button>("Restart", pause.pauseMenuUI);
        pause.exitB = Make<Button>("Exit", pause.pauseMenuUI);
        // The pause script gets the map's GridCam, the map object and its TileMap.
        pause.cameraController = grid;
        pause.gridcamobj = map;
        pause.tileset = grid.TileMap;
    }

    static void Operations()
    {
        var board = Make<practicewriteboard>("Pizarra");
        board.Suma = Make<Toggle>("Suma");
        board.Resta = Make<Toggle>("Resta");
        board.Multi = Make<Toggle>("Multi");
        board.Divi = Make<Toggle>("Divi");
        board.Operation = Make<TextMeshProUGUI>("Operation");
        // The host answers through set Respuesta, which also raises onEndEdit.
        board.respuesta = Make<TMP_InputField>("Respuesta");
        board.combo = Make<TextMeshProUGUI>("Combo");
        board.seguidas = Make<TextMeshProUGUI>("Seguidas");
        board.newoperation = Make<Button>("Nueva");
        Back();
    }

    static void DropdownSample()
    {
        // Its fields are non-public, so Serialized sets them by name.
        var sample = Make<DropdownSample>("DropdownSample");
        Serialized(sample, "text", Make<TextMeshProUGUI>("Text"));
        Serialized(sample, "dropdownWithoutPlaceholder", Make<TMP_Dropdown>("Dropdown"));
        var placeholder = Make<TMP_Dropdown>("DropdownPlaceholder");
        // The placeholder dropdown starts at -1, the other at 0.
        placeholder.value = -1;
        Serialized(sample, "dropdownWithPlaceholder", placeholder);
        Make<Button>("Button").onClick.AddListener(sample.OnButtonClick);
    }

    // A new object of that name, under the parent if one is given, carrying a new T.
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Child(name, parent).AddComponent<T>();

    /// <summary>
    /// An object is made active by default; SetActive(false) comes before any component is added,
    /// so later AddComponent calls on it wake nothing.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every call makes a new holder, so each prefab has its own, and show skips them as inactive
    /// roots.
    /// </summary>
    static GameObject Prefabs() => Child("Prefabs", null, false);

    static void Back()
    {
        var back = Make<Button>("Back");
        // Backselector is given the button it sits on.
        back.gameObject.AddComponent<Backselector>().backb = back;
    }

    static Button Guide(string name, GuiasScroll guides, string url)
    {
        // The button is made a child of the Guias object.
        var button = Make<Button>(name, guides.gameObject);
        var guide = button.gameObject.AddComponent<OpenUrlGuia>();
        guide.url = url;
        // The click calls OpenURL on this button's own OpenUrlGuia.
        button.onClick.AddListener(guide.OpenURL);
        return button;
    }

    // Blank placeholders for the art: every Sprite field gets one named after the field.
    static T Art<T>(T component)
    {
        // Only public fields of the static type T declared exactly as Sprite are filled, e.g. a
        // field named background gets a Sprite named background.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite(field.Name));
        return component;
    }

    /// <summary>
    /// Sets a non-public instance field by name, as the editor fills a serialized private field.
    /// </summary>
    static void Serialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
