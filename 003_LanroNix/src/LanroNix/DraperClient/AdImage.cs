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
            if (null == texture)
            {
                texture = www.texture;
            }

            return texture;
        }

        public bool IsLoaded()
        {
            return (www != null && String.IsNullOrEmpty(www.error));
        }
    }
}
