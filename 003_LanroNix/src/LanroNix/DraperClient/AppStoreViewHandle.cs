/*
 * Models a SafeHandle around a store view pointer, routing load, show and release through static
 * helpers that take the handle itself.
 */
using System;
using System.Runtime.InteropServices;

namespace LanroNix.DraperClient
{
    public class AppStoreViewHandle : SafeHandle
    {
        public override bool IsInvalid
        {
            // A handle counts as invalid once it is closed or while its pointer is zero, and the
            // constructor starts it at zero.
            get { return IsClosed || handle == IntPtr.Zero; }
        }

        public AppStoreViewHandle() 
            : base(IntPtr.Zero, ownsHandle: true)
        { }


        private static void DraperAppStoreViewLoadProduct(AppStoreViewHandle appStoreViewPtr, string itemIdentifier)
        {
        }

        private static bool DraperAppStoreViewShowProduct(AppStoreViewHandle appStoreViewPtr)
        {
            // Returning false makes ShowProduct report failure.
            return false;
        }

        private static void DraperAppStoreViewRelease(AppStoreViewHandle appStoreViewPtr)
        {
        }

        /// <summary>
        /// SafeHandle calls this on dispose or finalization of a valid handle; returning true
        /// reports that the release succeeded.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            DraperAppStoreViewRelease(this);
            return true;
        }

        public void LoadProduct(string itemIdentifier)
        {
            DraperAppStoreViewLoadProduct(this, itemIdentifier);
        }

        public bool ShowProduct()
        {
            return DraperAppStoreViewShowProduct(this);
        }
    }
}
