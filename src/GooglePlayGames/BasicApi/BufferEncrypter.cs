/*
 * Delegate that maps a byte array to a byte array, selected by a bool.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
