/*
 * Names API call outcomes: zero is success, 100 to 102 errors.
 */
namespace Beltelio.Lobi.SDK
{
	public enum APIStatusCode
	{
		Success = 0,
		NetworkError = 100,
		ResponseError = 101,
		FatalError = 102,
	}
}
