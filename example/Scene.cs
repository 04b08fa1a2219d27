// The engine's part: lays out the one scene the scripts expect, calls each component's Start and
// turns a click, "Component method [number]", into a call of that public method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's components in the order they were added; Lay builds it, Click runs one public
/// method on a component, and Screen prints what the components show.
/// </summary>
public class Scene
{
    /// <summary>
    /// Matched by field name across every component. A name shared by two scripts, such as
    /// delCargoWest, starts hidden in both. Any GameObject field not listed starts active.
    /// </summary>
    static readonly string[] startHidden = { "delCargoWest", "delCargoEast", "delCargoPort", "delCargoFarm",
        "getCargoUi", "delCargoUi", "pauseMenuUI", "upgrademain", "upgradeengine", "adviewmenu",
        "showAdButton", "returnbutton" };

    public userValues user;
    public CarGomanagerRPC cargoRPC;
    public CarGomanager cargo;
    public upgradeUI upgrade;
    /// <summary>
    /// Start runs in this order, Screen prints in this order, and Click takes the first component
    /// whose type name matches.
    /// </summary>
    readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
    // As in the scene, the pickup points lie under getCargoParent: hiding it hides them on screen.
    readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Can be called many times in one process, as the tests do. Time and Application are static,
    /// so a pause or a scene load from an earlier scene would otherwise carry over.
    /// </summary>
    public static Scene Lay()
    {
        // GameObject.Find returns the first active object with that name. Destroying the earlier
        // keeper lets a later Find of "DonotDestroyOBj" reach the new one.
        var old = GameObject.Find("DonotDestroyOBj");
        if (old != null) UnityEngine.Object.Destroy(old);
        Time.timeScale = 1;
        Application.loadedLevelName = null;

        var scene = new Scene();
        var keeper = new GameObject("DonotDestroyOBj");
        // userValues and CarGomanagerRPC share the keeper object, and userValues is added first,
        // so its Start runs first.
        scene.user = scene.Add(keeper.AddComponent<userValues>());
        scene.cargoRPC = scene.Add(keeper.AddComponent<CarGomanagerRPC>());
        scene.cargo = scene.Add(new GameObject("CarGomanager").AddComponent<CarGomanager>());
        scene.upgrade = scene.Add(new GameObject("upgradeUI").AddComponent<upgradeUI>());
        // Start is found as a non-public instance method and runs only after every component's
        // fields are filled.
        foreach (var component in scene.components)
            component.GetType().GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, null);
        return scene;
    }

    /// <summary>
    /// Fills each public GameObject field with a new object named after the field, and each Text
    /// field with a Text on a new object. Fields of other types keep the values the component gives
    /// them.
    /// </summary>
    T Add<T>(T component) where T : MonoBehaviour
    {
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                var go = new GameObject(field.Name);
                go.SetActive(!startHidden.Contains(field.Name));
                field.SetValue(component, go);
            }
            else if (field.FieldType == typeof(Text))
                field.SetValue(component, new GameObject(field.Name).AddComponent<Text>());
        }
        // Only the getCargo fields that the component declares are mapped; each maps to that
        // component's own getCargoParent.
        foreach (var depot in new[] { "West", "East", "Port", "Farm" })
            if (typeof(T).GetField("getCargo" + depot) is FieldInfo point)
                parents[(GameObject)point.GetValue(component)] =
                    (GameObject)typeof(T).GetField("getCargoParent").GetValue(component);
        components.Add(component);
        return component;
    }

    /// <summary>Calls the method a click names; returns a one-line error, or null when it ran.</summary>
    public string Click(string line)
    {
        // An empty or all-space line gives no words, so Find and the method lookup both end at
        // null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var component = components.Find(c => words.Length > 0 && c.GetType().Name == words[0]);
        // DeclaredOnly leaves out public methods inherited from the engine's base classes, so only
        // the script's own methods can be clicked.
        var method = words.Length > 1 ? component?.GetType().GetMethod(words[1],
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
        if (method == null)
            return "error: no component and method in \"" + line + "\"";
        // Each word after the method name becomes an int, or null if it does not parse. For
        // example, "userValues giveReward 1000" gives [1000] and "getCargo x" gives [null].
        var args = words.Skip(2).Select(w => int.TryParse(w, out int n) ? (object)n : null).ToArray();
        // For example, "CarGomanager getCargo" passes no numbers to a method that takes one, so 0
        // ≠ 1 and the call is refused before anything runs.
        if (args.Contains(null) || method.GetParameters().Length != args.Length)
            return "error: " + words[0] + "." + words[1] + " takes " + method.GetParameters().Length + " number(s)";
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            // Invoke wraps whatever the method throws, and only that inner type's name is
            // reported. Any changes the method made before throwing stay in place.
            return "error: " + e.InnerException.GetType().Name + " in " + words[0] + "." + words[1];
        }
        return null;
    }

    /// <summary>Each component's texts and shown objects, then Time.timeScale and the scene loaded.</summary>
    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (var component in components)
        {
            var fields = component.GetType().GetFields();
            screen.Append(component.GetType().Name + ":");
            foreach (var field in fields)
                if (field.GetValue(component) is Text t && t.text != "")
                    screen.Append(" " + field.Name + "=\"" + t.text + "\"");
            screen.Append("\n  shown:");
            // A pickup point counts as shown only if it and its parent are both active. For
            // example, getCargoWest is left out while getCargoParent is hidden.
            foreach (var field in fields)
                if (field.GetValue(component) is GameObject go && go.activeSelf
                    && (!parents.TryGetValue(go, out var parent) || parent.activeSelf))
                    screen.Append(" " + field.Name);
            screen.Append('\n');
        }
        return screen.Append("timeScale " + Time.timeScale + ", scene loaded: " + (Application.loadedLevelName ?? "-")).ToString();
    }
}
