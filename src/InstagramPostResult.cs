/// <summary>
/// Instagram post result.
/// </summary>
public enum InstagramPostResult
{
    /// <summary>
    /// Explicit codes, 0 meaning success; keep them in line with what the plugin returns.
    /// </summary>
    RESULT_OK = 0,                 /* NO ERROR */
	NO_APPLICATION_INSTALLED = 1, /* ERROR */
	USER_CANCELLED = 2, /* Works only in iOS */
	SYSTEM_VERSION_ERROR = 3, /* Works only in iOS */
	INTERNAL_EXCEPTION = 4  /* Works only in iOS */
}
