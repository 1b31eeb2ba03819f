/*
 * Tutorial step driven by a swappable delegate: the first React shows a HelpTip and blocks stage
 * input, later calls do nothing until the tip's callback switches to TutorialOK, whose next React
 * unregisters the step and restores input.
 */
using UnityEngine;
using System;

public class Tutorial01 : Stage.IReaction
{
    public PackedSprite _tip;
    private Action<Stage> _proceed;

    public Tutorial01(int i)
    {
        // Index 5 is shown as tip 6; every other value passes through unchanged.
        index = (i == 5) ? 6 : i;
        _proceed = ShowTutorial;
    }

    public int index { get; private set; }

    public void React(Stage s)
    {
        _proceed(s);
    }

    public void TutorialOK(Stage s)
    {
        s.Remove(this);
        s.inputEnabled = true;
    }

    public void ShowTutorial(Stage s)
    {
        UnityEngine.Object tip = Resources.Load("Prefabs/HelpTip");
        GameObject tutorial = UnityEngine.Object.Instantiate(tip) as GameObject;
        tutorial.name = "HelpTip";
        tutorial.transform.localPosition = new Vector3(320f, -500f, -200f);
        tutorial.GetComponent<HelpTip>().ShowTutorial(index, () => { _proceed = TutorialOK; });
        s.inputEnabled = false;
        _proceed = (Stage ss) => { };
    }
}
