/*
 * One static method taking a url; as written it always returns false.
 */
namespace BraraVo.Services
{
    class InternetService
    {
        public static bool JestDostepDo(string url)
        {
            return false;
        }
    }
}
