namespace TrafficRacerUtility
{
    public static class HelperMethods
    {
        /// <summary> -1 or 1 at random </summary>
        public static int getRandomSign()
        {
            return UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
        }
    }
}
