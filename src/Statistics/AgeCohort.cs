/*
 * Names fixed age ranges as display strings. Each instance pairs a minimum and a maximum with a
 * name, to test whether an age falls in that band.
 */
namespace Statistics
{
    public class AgeCohort
    {
        public const string _0_12 = "0-12";
        public const string _13_17 = "13-17";
        public const string _18_24 = "18-24";
        public const string _25_29 = "25-29";
        public const string _30_34 = "30-34";
        public const string _35_39 = "35-39";
        public const string _40_49 = "40-49";
        public const string _50_64 = "50-64";
        public const string _65_PLUS = "65+"; 
        /// <summary>
        /// The label for ages that fall in no band.
        /// </summary>
        public const string UNKNOWN = "Unknown";

        public AgeCohort(int min, int max, string name)
        {
            Min = min;
            Max = max;
            Name = name;
        }

        public int Min { get; set; }
        public int Max { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so a 13-to-17 cohort accepts 13 and 17 but not 18.
        /// </summary>
        public bool IsInChohort(int value)
        {
            return value >= Min && value <= Max;
        }
    }
}
