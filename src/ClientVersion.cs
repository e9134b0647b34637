/*
 * Holds compile-time version constants and builds display strings by appending ".R" to the web
 * server number or the bundle version.
 */
using UnityEngine;

public class ClientVersion : MonoBehaviour
{
	public const string app_bundleVersion = "v1.40.26";

	private const int webServerVersion = 10018;
	public const int ResReviewVersion = 71;			// 리소스 설치 리뷰 버전
	public const int ResRealVersion = 150;			// 리소스 설치 상용 버전.
	public const int ResDevVersion = 0;

	public static int WebServerVersion { get { return webServerVersion; } }
	public static string ClientVersionText
	{
		// The int is concatenated into a string, so 10018 yields "10018.R".
		get { return WebServerVersion + ".R"; }
	}
	public static string AppBundleVersionText
	{
		get { return app_bundleVersion + ".R"; }
	}
}
