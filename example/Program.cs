// Plays Unity's part: builds the scene in code, blank objects standing in for art, steps the stand-in's
// clock and presses the buttons with SendMessage, printing what a player would see.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>Symbols A, B, C and the bonus X: the pay for 3, 4 and 5 in a row.</summary>
    static readonly int[][] pays = { new[] { 10, 40, 100 }, new[] { 5, 20, 50 }, new[] { 2, 5, 10 }, new[] { 2, 5, 20 } };

    /// <summary>
    /// Runs a scripted session in the console: pages the pay table, closes it, spins four times and
    /// reports the rays.
    /// </summary>
    static void Main()
    {
        // Five six-symbol strips; a line pays when the symbols it crosses match from the first
        // reel over at least three reels.
        BuildScene("ABCXAB", "BCAXBA", "CABXCA", "ABXCAB", "BXCABC");
        // One frame runs each script's Start once, and SlotManager's Start loads the saved coins
        // before any spin.
        Engine.Step();
        PayTablePopupScript popup = PayTablePopupScript.instance;
        // Page numbers print as 2, 3, 3, 2, 1, 1: paging stops at the ends rather than wrapping.
        foreach (string button in new[] { "Next", "Next", "Next", "Previous", "Previous", "Previous" })
        {
            popup.gameObject.SendMessage(button + "ButtonClicked");
            // FindIndex gives the zero-based index of the active page, so +1 prints 1 to 3.
            Console.WriteLine($"{button}: pay table page {Array.FindIndex(popup.payTableInfo, page => page.activeSelf) + 1} of 3");
        }
        popup.gameObject.SendMessage("CloseButtonClicked");
        // Fifty frames of 0.02 s are one second; StartTests finds the popup destroyed on the
        // fiftieth frame after Close.
        Engine.Step(50);
        // popup converts to bool through UnityEngine.Object, which is false once destroyed even
        // though the reference is not null.
        Console.WriteLine($"Close: pay table {(popup ? "open" : "gone")}, tutorial hint shown: {TutorialScriptGamePlay.instance.tutorialHint.activeSelf}");
        for (int spin = 1; spin <= 4; spin++)
        {
            // Sent whether or not the spin button is showing, so every pass spins and is charged
            // 300 coins.
            GUIManager.instance.gameObject.SendMessage("SpinButtonClicked");
            Console.WriteLine($"Spin {spin}: win {SlotManager.instance.currentSpinWinningAmount}, effect {ShownEffect() ?? "none"}, coins {Game.noOfCoinsLeft}");
            // A hundred frames are two seconds, the delay GameEffects waits before hiding an
            // effect; the stub's 0.001 s slack lets the summed floats reach it.
            Engine.Step(100);
        }
        // FindObjectOfType searches only components on active objects; the rays have turned each
        // frame since the first Step, wrapped below 360 by Rotate.
        Console.WriteLine($"Rays at {((RayRotationScript)UnityEngine.Object.FindObjectOfType(typeof(RayRotationScript))).transform.eulerAngles.z} degrees");
    }

    /// <summary>A fresh scene with a reel for each strip and three straight lines across its top three rows.</summary>
    public static void BuildScene(params string[] strips)
    {
        // Clears the scene list, pending Invokes and the clock; the singletons are reassigned
        // below because AddComponent runs Awake at once.
        Engine.NewScene();
        SoundFxManager sounds = New("Sounds").AddComponent<SoundFxManager>();
        sounds.WinSound = sounds.gameObject.AddComponent<AudioSource>();
        sounds.buttonTapSound = New("Tap").AddComponent<AudioSource>();
        New("Operations").AddComponent<GameOperations>();
        New("Rank").AddComponent<Rank>();
        GUIManager gui = New("GUI").AddComponent<GUIManager>();
        gui.spinButton = New("Spin", gui.transform);
        GameEffects effects = New("Effects").AddComponent<GameEffects>();
        // Each public GameObject field of GameEffects gets an inactive child named after the
        // field, so ShownEffect reports effects by field name.
        foreach (var field in typeof(GameEffects).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(effects, New(field.Name, effects.transform, false));
        }

        SlotManager slots = New("Slots").AddComponent<SlotManager>();
        slots.noOfLinesSelected = 3;
        // 300 over 3 lines is 100 per line, the factor a line's pay is multiplied by.
        slots.totalBetAmount = 300;
        AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip() };
        // One Reel per strip; its children, added next in strip order, are what reelStops indexes.
        slots.reels = strips.Select(strip => New("Reel", slots.transform).transform).ToArray();
        for (int i = 0; i < strips.Length; i++)
        {
            foreach (char symbol in strips[i])
            {
                SlotItem item = New(symbol.ToString(), slots.reels[i]).AddComponent<SlotItem>();
                // Only A, B, C and X are allowed: any other letter gives -1, and pays[-1] throws.
                item.itemId = "ABCX".IndexOf(symbol);
                item.isBonusItem = symbol == 'X';
                item.pays = pays[item.itemId];
                // A, B, C and X get 0, 1, 2 and 0, indexes into the three shared clips.
                item.animationIndex = item.itemId % 3;
                item.audios = clips;
                // The AudioSource sits on the item's own object, where SlotItemEffects finds it
                // with GetComponent.
                item.gameObject.AddComponent<AudioSource>();
                item.gameObject.AddComponent<SlotItemEffects>().mySlotItemScript = item;
            }
        }

        LineManager lines = New("Lines").AddComponent<LineManager>();
        LineColors colors = New("Colors").AddComponent<LineColors>();
        lines.lineItemScripts = new LineItem[3];
        colors.lineColors = new Color[3];
        for (int i = 0; i < 3; i++)
        {
            LineItem line = lines.lineItemScripts[i] = New("Line", lines.transform).AddComponent<LineItem>();
            // Every reel uses row i, counted from that reel's stop.
            line.rows = Enumerable.Repeat(i, strips.Length).ToArray();
            line.lineGfx = New("Gfx", line.transform);
            // Two segments per line give the tint test more than one child to check.
            New("Segment", line.lineGfx.transform).AddComponent<Renderer>();
            New("Segment", line.lineGfx.transform).AddComponent<Renderer>();
            colors.lineColors[i] = new Color(i / 2f, 1, 0);
        }

        TutorialScriptGamePlay tutorial = New("Tutorial").AddComponent<TutorialScriptGamePlay>();
        // The hint starts hidden; closing the pay table shows it.
        tutorial.tutorialHint = New("Hint", tutorial.transform, false);
        PayTablePopupScript table = New("Pay Table").AddComponent<PayTablePopupScript>();
        // Only the first page starts active.
        table.payTableInfo = new[] { New("Page 1", table.transform), New("Page 2", table.transform, false), New("Page 3", table.transform, false) };
        table.NextUiButtonGo = New("Next", table.transform);
        table.PreviousUiButtonGo = New("Previous", table.transform);
        New("Rays").AddComponent<RayRotationScript>();
    }

    /// <summary>The name of the effect that GameEffects shows now, or null.</summary>
    public static string ShownEffect()
    {
        Transform effects = GameEffects.instance.transform;
        // Effects has no children other than the effect objects, so its first active child is the
        // effect on show.
        return Enumerable.Range(0, effects.childCount).Select(i => effects.GetChild(i).gameObject).FirstOrDefault(effect => effect.activeSelf)?.name;
    }

    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The check uses Object's bool conversion; with no parent the object stays at the root.
        // Every new object, inactive or not, joins Engine.scene.
        if (parent) gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }
}
