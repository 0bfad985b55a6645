/*
 * Runs the scene without a headset: Build wires named objects and scripts into the stub engine,
 * then each line of standard input goes to Do to wait, gaze, click or call a script method.
 * Simulated time passes only through Engine.Frame calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VRStandardAssets.Utils;

Player.Build();
for (string line; (line = Console.ReadLine()) != null;) Player.Do(line);

public static class Player {
    public static Dictionary<string, GameObject> Scene = new Dictionary<string, GameObject>();

    static GameObject Add(string name) => Scene[name] = new GameObject(name);

    static T Add<T>(string name) where T : Component, new() => Add(name).AddComponent<T>();

    public static void Build() {
        Engine.Clear();
        Scene.Clear();
        Add<Image>("Image_ProgressBar");
        Add("BeginUI");
        // AddComponent already runs Awake and OnEnable, so the fields set below are first seen
        // from Start, which the Frame at the end triggers.
        var manager = Add<GameManager>("GameManager");
        manager.audioPlayer = manager.gameObject.AddComponent<AudioSource>();
        // One clip per poem line, in order, named after the line with CRLF removed.
        manager.aduioPoems = manager.poems.Select(p => new AudioClip { name = p.Replace("\r\n", "") }).ToArray();
        manager.animator_Libai = Add<Animator>("Libai");
        manager.textPoemText = Add<Text>("PoemText");
        manager.imagePoemBg = Add<Image>("PoemBg");
        manager.go_JiaoHu_Window = Add("Window");
        manager.animator_Window = manager.go_JiaoHu_Window.AddComponent<Animator>();
        manager.go_JiaoHu_Window.AddComponent<Collider>();
        manager.go_JiaoHu_Window.AddComponent<ReticleTrigger_for_Window>();
        var button = Add<Image>("StartButton");
        button.sprite = new Sprite { name = "Normal" };
        button.gameObject.AddComponent<Collider>();
        button.gameObject.AddComponent<ReticleTrigger_for_ButtonStartPlay>().overImage = new Sprite { name = "Over" };
        var tipText = Add<Text>("TipText").gameObject;
        tipText.SetActive(false);
        Add<Collider>("Tip").gameObject.AddComponent<ReticleTrigger_for_DispayTextTip>().go_UIText = tipText;
        Add<animationCtl>("AnimCtl").child = Add<Animator>("AnimChild").gameObject;
        Add<testanim>("TestAnim");
        Engine.Frame();
    }

    /// <summary>
    /// call invokes w[2] on each MonoBehaviour of the target with a public method of that name,
    /// converting w[3] onward to its parameter types, as in "call AnimCtl SetPPP 2 3"; it runs no
    /// frame.
    /// </summary>
    public static void Do(string line) {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        var target = w.Length > 1 ? Scene.GetValueOrDefault(w[1]) : null;
        if (w[0] == "wait") Look(null, float.Parse(w[1]));
        else if (w[0] is not ("look" or "click" or "call")) Console.WriteLine("unknown command: " + line);
        else if (target == null) Console.WriteLine(w.ElementAtOrDefault(1) + " is not in the scene");
        else if (w[0] == "look") Look(target, float.Parse(w[2]));
        else if (w[0] == "click") {
            // A click needs no prior gaze and is followed by one frame.
            target.GetComponent<VRInteractiveItem>()?.Click();
            Engine.Frame();
        } else
            foreach (var script in target.GetComponents<MonoBehaviour>())
                if (script.GetType().GetMethod(w[2]) is { } method)
                    method.Invoke(script, method.GetParameters().Select((p, i) => Convert.ChangeType(w[3 + i], p.ParameterType)).ToArray());
    }

    /// <summary>
    /// Gazes for round(seconds / deltaTime) frames, 60 for 3 s. The target counts as hit only while
    /// active with an enabled Collider, and Over or Out fires only when that changes, so hiding the
    /// target ends the gaze mid-look; a gaze still on is ended afterwards without a frame.
    /// </summary>
    static void Look(GameObject target, float seconds) {
        var item = target?.GetComponent<VRInteractiveItem>();
        for (var frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--) {
            var hit = target != null && target.activeSelf && target.GetComponent<Collider>()?.enabled == true;
            if (item != null && item.IsOver != hit) {
                if (hit) item.Over();
                else item.Out();
            }
            Engine.Frame();
        }
        if (item?.IsOver == true) item.Out();
    }
}
