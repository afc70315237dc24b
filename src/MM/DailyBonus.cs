/*
 * Stores in PlayerPrefs, as JSON shaped year to month to list of days, the dates on which a daily
 * bonus was collected, and checks whether today is already listed. IsElligibleForDailyBonus reads
 * that record for the current local date, DailyBonusCollected adds a given date to it, and
 * RemoveDB deletes it so every day counts as eligible again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using MiniJSON;
using System.Linq;

namespace MM
{
	public class DailyBonus
	{
		private const string MMDailyBonus = "MMDailyBonus";

		public DailyBonus ()
		{

		}
		public static bool IsElligibleForDailyBonus ()
		{
			IDictionary dictInPrefs = null;
			// Year and month are string keys while days are numbers, so day 5 of month 3 is looked
			// up under month key "3", not "03", and matched against 5.
			int day = DateTime.Now.Day;
			string month = DateTime.Now.Month.ToString ();
			string year = DateTime.Now.Year.ToString ();
			if (PlayerPrefs.HasKey (MMDailyBonus)) {
				dictInPrefs = (IDictionary)Json.Deserialize (PlayerPrefs.GetString (MMDailyBonus));

				if (dictInPrefs.Contains (year)) {
					IDictionary monthDict = (IDictionary)dictInPrefs [year];
					if (monthDict.Contains (month)) {
						IList dayList = (IList)monthDict [month];
						for (int i = 0; i < dayList.Count; i++) {
							// Converting to a string and parsing accepts whatever numeric type the
							// JSON parser produced for each day.
							int dayInNumber = int.Parse (dayList [i].ToString ());
							if (day.Equals (dayInNumber)) {
								return false;
							}
						}
						// Today being absent from a known month, a missing month, a missing year
						// or no saved key all make the bonus available.
						return true;
					} else {
						//new month
						return true;
					}
				} else {
					//new year
					return true;
				}
			} else {
				return true;
			}
		}
		public static void DailyBonusCollected (DateTime datetime)
		{
			int day = datetime.Day;
			string month = datetime.Month.ToString ();
			string year = datetime.Year.ToString ();
			IDictionary dictInPrefs = new Dictionary<string,object> ();
			IDictionary monthDict = new Dictionary<string,List<int>> ();
			IList dayList = new List<int> ();
			if (PlayerPrefs.HasKey (MMDailyBonus)) {
				dictInPrefs = (IDictionary)Json.Deserialize (PlayerPrefs.GetString (MMDailyBonus));

				if (dictInPrefs.Contains (year)) {
					monthDict = (IDictionary)dictInPrefs [year];
					if (monthDict.Contains (month)) {
						dayList = (IList)monthDict [month];
						bool dayAvailable = false;
						for (int i = 0; i < dayList.Count; i++) {
							int dayInNumber = int.Parse (dayList [i].ToString ());
							// A date already recorded is not added again, so repeated calls on one
							// day leave the list unchanged.
							if (day.Equals (dayInNumber)) {
								dayAvailable = true;
							}
						}
						if (!dayAvailable) {
							if (dayList == null) {
								dayList = new List<int> ();
							}
							dayList.Add (day);
							monthDict [month] = dayList;
							dictInPrefs [year] = monthDict;
							//day added
						}
					} else {
						//new month
						if (dayList == null) {
							dayList = new List<int> ();
						}
						dayList.Add (day);
						monthDict.Add (month, dayList);
						dictInPrefs [year] = monthDict;
					}
				} else {
					//new year
					if (dayList == null) {
						dayList = new List<int> ();
					}
					dayList.Add (day);
					monthDict.Add (month, dayList);
					dictInPrefs.Add (year, monthDict);
				}
			} else {
				if (dayList == null) {
					dayList = new List<int> ();
				}
				dayList.Add (day);
				monthDict.Add (month, dayList);
				dictInPrefs.Add (year, monthDict);
			}
			// The whole record is serialized and saved on every call, even when nothing was added.
			string jsonString = Json.Serialize (dictInPrefs);
			PlayerPrefs.SetString (MMDailyBonus, jsonString);
		}

		public static void RemoveDB ()
		{
			PlayerPrefs.DeleteKey (MMDailyBonus);
		}
	}
}
