/*
 * Declares what every text handler must implement: hiding and restoring text alpha, building slice
 * transforms under a given parent, and writing a color curve for a named slice into an animation
 * clip.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TextComponentHandler
{
    public float OriginalOpacity;

    protected class CharacterInfo
    {
        public Vector3 Position { get; set; }

        public char TextValue { get; set; }
    }

    public abstract void TurnOffTextAlpha();

    public abstract void RevertTextAlpha();

    public abstract List<Transform> CreateSlices(Transform slicedParent);

    public abstract void SetColorCurve(AnimationClip clip, string sliceName, AnimationCurve curveColor);
}
