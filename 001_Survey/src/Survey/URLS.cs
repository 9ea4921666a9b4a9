/*
 * Holds the API base address and the register and login endpoints built from it.
 */
namespace Survey
{
	class URLS {

		public URLS() { }
		public static string ROOT_URL = "https://survey-api.example/mobileapi.asmx/";
		public static string URL_REGISTER = ROOT_URL + "Register?";
		public static string URL_LOGIN = ROOT_URL + "Login?";
		 
	}
}
