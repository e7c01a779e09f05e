namespace BridaVex.map
{
    /// <summary>
    /// Holds a latitude and a longitude phrase as a pair.
    /// </summary>
    public class LatLongPhrases
    {
        public string? LatPhrase;
        public string? LongPhrase;

        // 인스턴스 생성자!!(클래스 속성을 생성할 때 반드시 사용!!)
        public LatLongPhrases(string latPhrases, string longPhrases)
        {
            LatPhrase  = latPhrases;
            LongPhrase = longPhrases;
        }
    }
}
