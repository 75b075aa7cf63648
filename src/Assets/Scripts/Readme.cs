using System;
using UnityEngine;

// Simple text container.
// This has multiple text sections that can each have a heading and a link.
public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    /// <summary>
    /// Serializable so the sections are stored inside the asset.
    /// </summary>
    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
