/*
 * Data asset holding a title, an icon and serializable sections of heading, text and link.
 */
using System;
using UnityEngine;

#pragma warning disable 649

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
