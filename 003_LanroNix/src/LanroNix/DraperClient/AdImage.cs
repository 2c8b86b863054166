/*
 * Wraps a WWW download of an ad image and caches its texture once the download finishes; Load must
 * be called before GetTexture.
 */
using UnityEngine;
using System;

namespace LanroNix.DraperClient
{
    public class AdImage
    {
        private WWW www;
        private Texture2D texture;

        public AdImage()
        {

        }

        public WWW Load(string asset)
        {
            www = new WWW(asset);
            return www;
        }

        public Texture2D GetTexture()
        {
            if (null == texture && www.isDone)
            {
                texture = www.texture;
            }

            // Before the download completes, the texture is read straight from the WWW on each
            // call without being cached.
            return texture != null ? texture : www.texture;
        }

        public bool IsLoaded()
        {
            return (www != null && www.isDone && String.IsNullOrEmpty(www.error));
        }
    }
}
