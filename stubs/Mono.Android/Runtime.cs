// Stand-in for the Android framework (Mono.Android): Android.Runtime, as the generated resource classes call it.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // On a device this maps library resource ids to the app's; here the ids are already final.
        public static void UpdateIdValues()
        {
        }
    }
}
