// Stand-in for plug-in types (Facebook, HTTP, Google Play, ads, UnionAssets, Twitter) that only interfaces in src/ name; nothing uses them.
public class FBResult {}
public enum HTTPMethod {}
public enum GPLogLevel {}
public enum BannerPosition {}
public class TwitterPostingTask {}
public class TwitterUserInfo {}

namespace UnionAssets.FLE
{
	public class CEvent {}
}
