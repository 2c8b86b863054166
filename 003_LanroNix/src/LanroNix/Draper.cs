/*
 * Builds one static DraperBase from inspector settings when a Draper component starts and none
 * exists yet. The base is wired to an IHttp component on the scene's Draper object, and every
 * IAdProvider found on that object or its children is registered with it. Configure can also be
 * called directly, but it needs a Draper object in the scene.
 */
using UnityEngine;
using LanroNix.DraperClient;

namespace LanroNix
{
    /// <summary>
    /// 
    /// An example use of the Draper Client
    /// 
    /// </summary>
	public class Draper : MonoBehaviour
    {
        public string UrlScheme;
        public string Server;
        public string Product;
        public string Platform;
        public string Language;

		public static DraperBase Base { get; protected set; }


		void Start()
		{
			// Base is static, so a later Draper that starts after configuration keeps the existing
			// base.
			if(Base == null)
			{
				Configure( UrlScheme, Server, Product, Platform, Language);
			}
		}

        // Use for working with draper webserver
		public static void Configure( string urlScheme, string server, string product, string platform, string language )
		{
            Draper myInstance = FindObjectOfType(typeof(Draper)) as Draper;
            if (myInstance == null)
            {
                Debug.LogError("Unable to configure Draper Client without prefab in scene");
                return;
            }

			// The 'as' cast passes null when the Draper object has no IHttp component.
			Base = new DraperBase( urlScheme, server, product, platform, language, myInstance.GetComponent(typeof(BravoNor.Multiplayer.Networking.IHttp)) as BravoNor.Multiplayer.Networking.IHttp, new Utilities.Timer(), "not used");


			// Add IAdProvider Instances to the Base
          
             Component[] providers = myInstance.GetComponentsInChildren(typeof(IAdProvider));

             foreach( IAdProvider provider in providers )
             {
                Base.AddProvider( provider );
             }
		}
    }
}
