/*
 * Holds one kind of wall post: its name, title and text, a localized wall text and title, and a
 * table of candidate photos keyed by tag. A photo must be chosen with set_random_photo or
 * set_photo_by_tag before photoUrl, photoVkId or attachment are read, since all three read the
 * chosen photo table.
 */
using UnityEngine;
using System.Collections;

namespace socialapi
{
	public class WallPostImageType {
		private string _name;
		private string _title;
		private string _text;
		private string _wall_text;
		private string _wall_title;
		private string _processed_wall_text;
		private string _processed_wall_title;
		private Hashtable _photos;
		private Hashtable _current_photo;


		public WallPostImageType (string name, string title, string text, string wall_text, string wall_title, Hashtable photos) {
			_name = name;
			_title = title;
			_text = text;
			_wall_text = wall_text;
			// The wall text and title are localized once here, without parameters.
			// process_wall_text and process_wall_title redo this with format values and replace
			// the result.
			_processed_wall_text = LanguageManager.get_key(_wall_text);
			_wall_title = wall_title;
			_processed_wall_title = LanguageManager.get_key(_wall_title);
			_photos = photos;

		}
		public string name{
			get{
				return _name;
			}
		}
		public void set_random_photo(){
			string[] tags = new string[_photos.Keys.Count];
			_photos.Keys.CopyTo(tags,0);
			// The integer Random.Range excludes its upper bound, so with three tags the index is
			// 0, 1 or 2 and every tag can be chosen.
			_current_photo = _photos[tags[Random.Range(0,_photos.Keys.Count)]] as Hashtable;
        }

        public void set_photo_by_tag(string tag)
        {
            // An unknown tag, or an entry that is not a Hashtable, leaves the current photo null.
            _current_photo = _photos[tag] as Hashtable;
        }

		public void process_wall_text(params object[] prms){
			_processed_wall_text = LanguageManager.get_key(_wall_text,prms);
		}
		public void process_wall_title(object[] prms){
			_processed_wall_title = LanguageManager.get_key(_wall_title,prms);
		}
		public string title{
			get{
				return _title;
			}
		}
		public string photoUrl{
			get{
				return _current_photo["url"].ToString();
			}
		}
		public string attachment{
			get{
				// This field is optional and is null when the chosen photo has no attachment
				// entry.
				return _current_photo.ContainsKey("attachment")? _current_photo["attachment"].ToString():null;
			}
		}
		public string photoVkId{
			get{
				return _current_photo["id"].ToString();
			}
		}
		public string text{
			get{
				return _text;
			}
		}
		public string wall_text{
			get{
				return _processed_wall_text;
			}
		}
		public string wall_title{
			get{
				return _processed_wall_title;
			}
		}
	}
}
