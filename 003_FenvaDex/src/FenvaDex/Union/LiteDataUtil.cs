namespace FenvaDex.Union
{
    /// <summary>
    /// Small values the SDK glue keeps for the session.
    /// </summary>
    public static class LiteDataUtil
    {
        public static string openId;

        public static void SetOpenId(string id)
        {
            openId = id;
        }
    }
}
