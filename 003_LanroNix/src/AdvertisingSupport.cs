/// <summary>
/// Builds the install tracking URL by putting the advertising identifier in place of the "{idfa}"
/// placeholder, but only when tracking is enabled; the tracking check returns false as written, so
/// every call yields null.
/// </summary>
public class AdvertisingSupport
{
    public AdvertisingSupport()
    {
        
    }

	private static string DraperAdvertisingIdentifier()
	{
        return null;
	}
	
	private static bool DraperAdvertisingTrackingEnabled()
	{
        return false;
	}

	public static string FormatInstallTrackUrl(string trackInstallUrl)
	{
        if(null != trackInstallUrl && DraperAdvertisingTrackingEnabled())
        {
            string idfa = DraperAdvertisingIdentifier();
            string formattedUrl = trackInstallUrl.Replace("{idfa}", idfa);

            return formattedUrl;
        }

        return null;
	}
}
