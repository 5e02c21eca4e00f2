/*
 * Generic base for analytics services, built on Singleton<T>. It offers a one-time init guard,
 * maps social user sex codes to gender labels and ages to cohort labels, and turns daily-bonus and
 * level-up rewards into spice income events. To do that it rolls the reward drop and reads its
 * gold. track_spice_income is empty here, so subclasses decide where the events go.
 */
using System;
using System.Collections;
using socialapi;
namespace Statistics {
    public class StatisticalService<T> : Singleton<T> where T : class {
        protected const string GENDER_MALE      = "Male";
        protected const string GENDER_FEMALE    = "Female";
        protected const string GENDER_UNKNOWN   = "Unknown";

        /// <summary>
        /// Cohorts are checked in array order and the first match wins.
        /// </summary>
        protected static AgeCohort[] age_chohorts = new AgeCohort[] {
            new AgeCohort(0, 12, "0-12"),   new AgeCohort(13, 17, "13-17"),
            new AgeCohort(18, 24,"18-24"),  new AgeCohort(25, 29, "25-29"),
            new AgeCohort(30, 34,"30-34"),  new AgeCohort(35, 39, "35-39"),
            new AgeCohort(40, 49,"40-49"),  new AgeCohort(50, 64, "50-64"),
            new AgeCohort(65,999,"65+")
        };

        private bool _inited = false;
        /// <summary>
        /// Calling Init twice does nothing, but assigning inited after it is already set throws.
        /// </summary>
        public virtual void Init() {
            if (!this.inited) {
                this.inited = true;
            }
        }
        public bool inited {
            get{ return this._inited; }
            set {
                if(this._inited) throw new Exception ("Service already inited !");
                this._inited = (bool)value;
            }
        }
        protected string get_user_sex(SocApiUser user) {
            // "2" maps to Male, "1" to Female, and any other value to Unknown.
            if(user.sex == "2") {
                return GENDER_MALE;
            } else if(user.sex == "1") {
                return GENDER_FEMALE;
            }
            return GENDER_UNKNOWN;
        }
        protected string get_user_age_chohort(int age) {
            foreach (AgeCohort chohort in age_chohorts) {
                if (chohort.IsInChohort(age)) {
                    return chohort.Name;
                }
            }
            // An age outside every cohort gets the same "Unknown" label as the gender fallback.
            return GENDER_UNKNOWN;
        }
        public virtual void track_spice_income(string source_name, string source_type, float value) {
            
        }
        public void track_daily_bonus(int day) {
            // Bonuses are keyed by the day number as a string, for example day 3 uses "3"; days
            // without an entry report nothing.
            if (SharedConfig.everyday_bonus.ContainsKey(day.ToString())) {
                Hashtable bonus_item = SharedConfig.everyday_bonus[day.ToString()] as Hashtable;
                if (bonus_item.ContainsKey("reward")) {
                    // Only the gold part of the rolled drop is reported.
                    Hashtable drop = Config.reward_manager.get_drop("pick", bonus_item["reward"] as RewardData, 1.0f);
                    if (drop.ContainsKey("gold")) {
                        float value = float.Parse(drop["gold"].ToString());
                        this.track_spice_income("Day " + day, "Spice Income:Daily Bonus", value);
                    }
                }
            }
        }
        public void track_level_up(int level) {
            // A level without its own entry uses the "default" entry, and "default" is also sent
            // as the event name.
            string level_key = (SharedConfig.levels_rewards.ContainsKey(level.ToString())) ? level.ToString() : "default";
            RewardData rd = (SharedConfig.levels_rewards[level_key] as Hashtable)["reward"] as RewardData;
            Hashtable drop = Config.reward_manager.get_drop("pick", rd, 1.0f);
            if (drop.ContainsKey("gold")) {
                float value = float.Parse(drop["gold"].ToString());
                this.track_spice_income(level_key, "Spice Income:Level Ups", value);
            }
        }
    }
}
