/*
 * Declares one operation that loads a URL, taking two flags and a width and height.
 */
namespace MisaFen
{
    public interface ITorneVik
    {
        void loadUrl(string url, int fullFlg, int borderFlg, int width, int height);
    }
}
