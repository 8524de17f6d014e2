// Stand-in for XcodeBinding, the iOS twin of the store/sign-in plug-in: Facebook is not logged in here.
public static class XcodeBinding {
	public static string FB_GetFacebookMyID() { return ""; }
	public static string FB_GetFacebookMyName() { return ""; }
}
