/*
 * Seven text kinds, numbered zero to six in declaration order.
 */
namespace Com.Lanmevan.Cognitive.AICreationKit.Protocols
{
    public enum DetectingTextType
    {
        Nickname,
        Title,
        Article,
        Comment,
        Barrage,
        Search,
        Profile
    }
}
