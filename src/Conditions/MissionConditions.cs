/*
 * Decides whether one mission entry may be offered right now. It checks the entry's display id
 * against a flag table, saved player data and a log of scenes that have already been read.
 * GetConditions takes a MissionDataSet and first rejects malformed entries and entries with no
 * "lastMainScenario" flag. It then branches on the first character of display: "s" entries are
 * tied to the last main scenario, "u" and "t" entries to a heroine picked by the second character,
 * and "o" entries to a single alias. Nearly every rule is a conjunction of checkSceneLog results,
 * which this class forwards to RootManager.DefaultNodeEventClass, combined with chapter, love,
 * chaos and law limits.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using OEBIF;
using TMPro;
using CoreSystem;
using DataSet;

namespace CoreSystem.Conditions
{
	/// <summary>
	/// Plugs into ConditionsBase by overriding GetConditions. The flag table _Flg and the save data
	/// _userData that the rules read are inherited from the base class, not declared here, so their
	/// contents depend entirely on code outside this class.
	/// </summary>
	class MissionConditions:ConditionsBase 
	{
		/// <summary>
		/// Holds no state of its own. The constructor only runs the base constructor, so every
		/// value GetConditions reads is taken fresh from base members and static save objects at
		/// the moment of the call.
		/// </summary>
		public MissionConditions() : base()
		{

		}

		/// <summary>
		/// id must be a DataSet.MissionDataSet. The explicit cast throws InvalidCastException for
		/// any other type, and a null id passes the cast but fails at the first field access. The
		/// result is true only through one of the explicit return true statements; every case that
		/// breaks out of its switch reaches the single return false at the end.
		/// </summary>
		public override bool GetConditions(object id)
		{
			DataSet.MissionDataSet adv = ( DataSet.MissionDataSet )id;

			// ident is used only in the length check below. Every later rule keys on display, so
			// two entries with different idents but the same display get the same answer.
			string ident = adv.ident;

			// デバッグ
			foreach( var t in new string[]{"oDebug" } ) {
				// The loop runs over a one-element array, so it logs at most once, and only for
				// the "oDebug" entry. It runs before any validation, and string concatenation
				// turns a null preScenario or openScenario into an empty piece rather than
				// throwing.
				if( t == adv.display ) {
					UnityEngine.Debug.Log( "display:" + adv.display + ", preScenario:" + adv.preScenario + ", openScenario:" + adv.openScenario );
					break;
				}
			}

			// An ident shorter than two characters, or a missing or empty display, rejects the
			// entry outright. This check also guarantees that display has at least one character
			// before display[0] is read below. For example, ident "a" gives false even when
			// display is valid.
			if( ident == null ||
			    ident.Length < 2 ||
			    adv.display == null || adv.display.Length == 0
			)
				return false;

			// With any positive debugLevel, the "oDebug" entry is accepted before the
			// lastMainScenario requirement and every scene-log rule. At debugLevel 0 it goes on
			// like any other entry: it starts with "o", reaches the alias switch, matches no case
			// there and ends false.
			if( 0 < GameDatas.debugLevel && adv.display == "oDebug" )
				return true;

			// Until something stores "lastMainScenario" in the flag table, every entry is refused.
			// This includes "o" entries and "u"/"t" entries whose rules never compare against that
			// value, because the value is read unconditionally in the next step.
			if( _Flg.ContainsKey( "lastMainScenario" ) == false )
			{
				return false;
			}

			// The stored flag is cast to string, so whatever writes it must store a string or
			// null, or the cast throws. "s" entries compare it with preScenario and with the fixed
			// ids in the linking cases. "u"/"t" entries only test whether it equals "sendroot".
			string lastMainScenario = ( string )_Flg[ "lastMainScenario" ];
			// The first character chooses the branch below. "tvBTL51" and "ua02_0" take the
			// heroine branch, "s200" the "s" branch, and "osystem" the alias branch. Any other
			// leading character skips every branch and returns false.
			string advType = adv.display[0].ToString();

			// For these three types, an entry that checkSceneLog already reports as read is
			// refused before any other rule is looked at. "o" entries are not subject to this
			// test, so "osystem" is judged only by its own rule.
			if( advType == "s" || advType == "u" || advType == "t" )
			{
				// 既読みシナリオは出ないように
				if( checkSceneLog( adv.display ) == true )
				{
					return false;
				}
			}

			// For "s" entries the order is: the preScenario test, then a switch on the trimmed
			// display. Each named case applies its own rule. Any "s" display without a case
			// reaches the default and is accepted.
			if( advType == "s" )
			{ 

				// An empty preScenario places no demand. A non-empty one must equal
				// lastMainScenario exactly. For example, preScenario "s205_2" with
				// lastMainScenario "s305_0" gives false, while preScenario "s305_0" lets the entry
				// go on to the switch.
				if( 0 < adv.preScenario.Length && adv.preScenario != lastMainScenario )
					return false;

				//つながり
				switch ( adv.display.Trim() ) {
				// s200, s300 and s400 share one shape. lastMainScenario must be "sBTL38" or one of
				// the values listed for the other two, "ui01_3" must be logged, and the entry's
				// own follow-up (s201_0, s301_0 or s401_0) must not be. After "s305_0", s200 and
				// s400 can pass but s300 cannot, because s300 does not list "s305_0".
				case "s200" :	//200/300/400
					if (lastMainScenario == "sBTL38" ||
					    lastMainScenario == "s305_0" || lastMainScenario == "s405_0") {
						if (checkSceneLog ("ui01_3") == true
						    && checkSceneLog ("s201_0") == false) {
							return true;
						}
					}
					break;
				// Accepts "s205_2" or "s405_0" as the last main scenario, plus "sBTL38". It closes
				// once s301_0 is logged.
				case "s300" :	//200/300/400
					if (lastMainScenario == "sBTL38" ||
					    lastMainScenario == "s205_2" || lastMainScenario == "s405_0") {
						if (checkSceneLog ("ui01_3") == true
						    && checkSceneLog ("s301_0") == false) {
							return true;
						}
					}
					break;
				// Accepts "s205_2" or "s305_0" as the last main scenario, plus "sBTL38". It closes
				// once s401_0 is logged.
				case "s400" :	//200/300/400
					if (lastMainScenario == "sBTL38" ||
					    lastMainScenario == "s205_2" || lastMainScenario == "s305_0") {
						if (checkSceneLog ("ui01_3") == true
						    && checkSceneLog ("s401_0") == false) {
							return true;
						}
					}
					break;
				// Beyond the preScenario test, s500 ignores lastMainScenario. It needs all three
				// of s205_2, s305_0 and s405_0 logged, so with only two of them it breaks to
				// false. It closes once s501_0 is logged.
				case "s500" :
					if (checkSceneLog ("s205_2") == true
					    && checkSceneLog ("s305_0") == true
					    && checkSceneLog ("s405_0") == true
					    && checkSceneLog ("s501_0") == false) {
						return true;
					}
					break;

				// s800 needs all four of s702_1, s703_1, s704_2 and uh54_1. If any one is missing,
				// for example three logged and uh54_1 not, the first test breaks to the final
				// false.
				case "s800":	//800/810
					if (checkSceneLog ("s702_1") == false || checkSceneLog ("s703_1") == false ||
					    checkSceneLog ("s704_2") == false || checkSceneLog ("uh54_1") == false) {
						break;
					}
					if (checkSceneLog ("s800") == true) {
						break;
					}
					return true;

				// sSLG25, sSLG26 and sSLG27 each need only s701_0, and none depends on another, so
				// after s701_0 they can be read in any order. Each refuses itself once logged.
				case "sSLG25":
					if (checkSceneLog ("s701_0") == false || checkSceneLog ("sSLG25") == true) {
						break;
					}
					return true;
				case "sSLG26":
					if (checkSceneLog ("s701_0") == false || checkSceneLog ("sSLG26") == true) {
						break;
					}
					return true;
				case "sSLG27":
					if (checkSceneLog ("s701_0") == false || checkSceneLog ("sSLG27") == true) {
						break;
					}
					return true;
				// sSLG28 to sSLG30 repeat the pattern of sSLG25 to sSLG27, but their common
				// prerequisite is s751_2 instead of s701_0.
				case "sSLG28":
					if (checkSceneLog ("s751_2") == false || checkSceneLog ("sSLG28") == true) {
						break;
					}
					return true;
				case "sSLG29":
					if (checkSceneLog ("s751_2") == false || checkSceneLog ("sSLG29") == true) {
						break;
					}
					return true;
				case "sSLG30":
					if (checkSceneLog ("s751_2") == false || checkSceneLog ("sSLG30") == true) {
						break;
					}
					return true;

				// s755_0 follows the same two-step shape as s800. It needs all of s752_1, s753_2,
				// s754_1 and ue55_1, and then refuses itself once logged.
				case "s755_0":	//755/760
					if (checkSceneLog ("s752_1") == false || checkSceneLog ("s753_2") == false ||
					    checkSceneLog ("s754_1") == false || checkSceneLog ("ue55_1") == false) {
						break;
					}
					if (checkSceneLog ("s755_0") == true) {
						break;
					}
					return true;

				// s901_0 opens only once sendf is logged, and refuses itself once logged.
				case "s901_0":	
					if (checkSceneLog ("sendf") == false || checkSceneLog ("s901_0") == true) {
						break;
					}
					return true;
				case "send":	
					if (checkSceneLog ("s806_0ed") == true
					    || checkSceneLog ("s859_0ed") == true
						|| checkSceneLog ("s507_9ed") == true
						|| checkSceneLog ("sSLG60") == true && checkSceneLog ("send") == false)
					{
						return true;
					}
					break;
				// sSLG51 to sSLG70 form a strict chain. sSLG51 needs sd000, and each later id
				// needs the id before it logged and itself not logged. When the chain is read in
				// order, only the next link passes. For example, with sSLG51 to sSLG53 logged,
				// sSLG54 passes while sSLG52, sSLG53 and sSLG55 all fail.
				case "sSLG51":
					if (checkSceneLog ("sd000") == false || checkSceneLog ("sSLG51") == true) {
						break;
					}
					return true;
				case "sSLG52":
					if (checkSceneLog ("sSLG51") == false || checkSceneLog ("sSLG52") == true) {
						break;
					}
					return true;
				case "sSLG53":
					if (checkSceneLog ("sSLG52") == false || checkSceneLog ("sSLG53") == true) {
						break;
					}
					return true;
				case "sSLG54":
					if (checkSceneLog ("sSLG53") == false || checkSceneLog ("sSLG54") == true) {
						break;
					}
					return true;
				case "sSLG55":
					if (checkSceneLog ("sSLG54") == false || checkSceneLog ("sSLG55") == true) {
						break;
					}
					return true;
				case "sSLG56":
					if (checkSceneLog ("sSLG55") == false || checkSceneLog ("sSLG56") == true) {
						break;
					}
					return true;
				case "sSLG57":
					if (checkSceneLog ("sSLG56") == false || checkSceneLog ("sSLG57") == true) {
						break;
					}
					return true;
				case "sSLG58":
					if (checkSceneLog ("sSLG57") == false || checkSceneLog ("sSLG58") == true) {
						break;
					}
					return true;
				case "sSLG59":
					if (checkSceneLog ("sSLG58") == false || checkSceneLog ("sSLG59") == true) {
						break;
					}
					return true;
				case "sSLG60":
					if (checkSceneLog ("sSLG59") == false || checkSceneLog ("sSLG60") == true) {
						break;
					}
					return true;
				case "sSLG61":
					if (checkSceneLog ("sSLG60") == false || checkSceneLog ("sSLG61") == true) {
						break;
					}
					return true;
				case "sSLG62":
					if (checkSceneLog ("sSLG61") == false || checkSceneLog ("sSLG62") == true) {
						break;
					}
					return true;
				case "sSLG63":
					if (checkSceneLog ("sSLG62") == false || checkSceneLog ("sSLG63") == true) {
						break;
					}
					return true;
				case "sSLG64":
					if (checkSceneLog ("sSLG63") == false || checkSceneLog ("sSLG64") == true) {
						break;
					}
					return true;
				case "sSLG65":
					if (checkSceneLog ("sSLG64") == false || checkSceneLog ("sSLG65") == true) {
						break;
					}
					return true;
				case "sSLG66":
					if (checkSceneLog ("sSLG65") == false || checkSceneLog ("sSLG66") == true) {
						break;
					}
					return true;
				case "sSLG67":
					if (checkSceneLog ("sSLG66") == false || checkSceneLog ("sSLG67") == true) {
						break;
					}
					return true;
				case "sSLG68":
					if (checkSceneLog ("sSLG67") == false || checkSceneLog ("sSLG68") == true) {
						break;
					}
					return true;
				case "sSLG69":
					if (checkSceneLog ("sSLG68") == false || checkSceneLog ("sSLG69") == true) {
						break;
					}
					return true;
				case "sSLG70":
					if (checkSceneLog ("sSLG69") == false || checkSceneLog ("sSLG70") == true) {
						break;
					}
					return true;
				// An "s" display with no case of its own is accepted as soon as it has passed the
				// read-log test and the preScenario test above.
				default:
					return true;
				}
			}
			else if ( (advType == "u" || advType == "t") )
			{

				//２週目以降
				var heroineData = _userData.heroineData.Find( ( DataSet.HeroineData a )=>{ return a != null && a.SetStatusData( 0 ).advId == adv.display[1].ToString();} );
				// The heroine is the first non-null entry of _userData.heroineData whose
				// SetStatusData(0).advId equals the second character of display, for example "a"
				// for "ua02_0" or "v" for "tv290_0". The search calls SetStatusData(0) on each
				// entry it visits. Without the "openIndeviScenario" flag or a matching heroine the
				// entry is refused, so every rule below can read heroineData without a null test.
				if( _Flg.ContainsKey( "openIndeviScenario" ) == false || heroineData == null )
				{
					return false;
				}

				// The flag value is cast to bool, so it must hold a boxed bool. While it is false,
				// only the "sendroot" path below can return true, and there only for ua15_0hed.
				// While it is true, the full case list further down applies.
				if (( bool )_Flg[ "openIndeviScenario" ] == false)
				{

					// On this path preScenario is compared with the heroine's own lastScenario,
					// not with lastMainScenario. So a heroine entry follows that heroine's
					// progress rather than the main story.
					if (lastMainScenario == "sendroot")
					{

						if (0 < adv.preScenario.Length && adv.preScenario != heroineData.lastScenario)
							return false;

						// Only ua15_0hed has a case in this switch, and there is no default. Every
						// other "u"/"t" entry breaks out and ends false while the flag is false.
						// Its test uses the same four ids as the ua15_0hed case in the main list.
						switch ( adv.display.Trim() ) {
						case "ua15_0hed" :	//806 ed
							if (checkSceneLog ("s806_0ed") == true && 
							    checkSceneLog ("ua14_0h") == true &&
							    checkSceneLog ("ua15_0hed") == false && checkSceneLog ("sendf") == false) {
								return true;
							}
							break;
						}

					}
				}
				else
				{

					// A heroine whose scenarioSelectable is false has all of her entries refused.
					// This happens before openScenario and preScenario are looked at.
					if (heroineData.scenarioSelectable == false)
					{
						return false;
					}

					// A non-empty openScenario names a scene that must already be logged. An empty
					// one places no demand. For example, openScenario "s305_0" keeps the entry
					// hidden until checkSceneLog("s305_0") is true.
					if (0 < adv.openScenario.Length && checkSceneLog(adv.openScenario) == false)
					{
						return false;
					}

					if (advType == "u" || advType == "t") {

						// This is the same preScenario rule as on the "sendroot" path: a non-empty
						// value must equal heroineData.lastScenario.
						if (0 < adv.preScenario.Length && adv.preScenario != heroineData.lastScenario) {
							return false;
						}

						// The cases combine prerequisite scenes that must be logged with closing
						// scenes that must not be, often with chapter, love, chaos or law limits
						// added. A bare checkSceneLog(x) is the same test as checkSceneLog(x) ==
						// true. A display with no case reaches the default and is accepted.
						switch (adv.display) {
						// tv290_0, tv390_0 and tv490_0 each need one of s205_2, s305_0 or s405_0
						// respectively, and all three close once s501_0 is logged. tv290_0
						// additionally closes once uf05_0h is logged.
						case "tv290_0":
							if (checkSceneLog ("s205_2") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("uf05_0h") == false && checkSceneLog ("tv290_0") == false) {
									return true;
								}
							}
							break;
						case "tv390_0":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tv390_0") == false) {
									return true;
								}
							}
							break;
						case "tv490_0":
							if (checkSceneLog ("s405_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tv490_0") == false) {
									return true;
								}
							}
							break;

						// tvBTL51 through tvBTL70 share one rule: s305_0 logged, s501_0 not
						// logged, and the id itself not logged. All twenty become available
						// together once s305_0 is logged and can be read in any order until s501_0
						// closes them.
						case "tvBTL51":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL51") == false) {
									return true;
								}
							}
							break;
						case "tvBTL52":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL52") == false) {
									return true;
								}
							}
							break;
						case "tvBTL53":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL53") == false) {
									return true;
								}
							}
							break;
						case "tvBTL54":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL54") == false) {
									return true;
								}
							}
							break;
						case "tvBTL55":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL55") == false) {
									return true;
								}
							}
							break;
						case "tvBTL56":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL56") == false) {
									return true;
								}
							}
							break;
						case "tvBTL57":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL57") == false) {
									return true;
								}
							}
							break;
						case "tvBTL58":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL58") == false) {
									return true;
								}
							}
							break;
						case "tvBTL59":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL59") == false) {
									return true;
								}
							}
							break;
						case "tvBTL60":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL60") == false) {
									return true;
								}
							}
							break;
						case "tvBTL61":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL61") == false) {
									return true;
								}
							}
							break;
						case "tvBTL62":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL62") == false) {
									return true;
								}
							}
							break;
						case "tvBTL63":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL63") == false) {
									return true;
								}
							}
							break;
						case "tvBTL64":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL64") == false) {
									return true;
								}
							}
							break;
						case "tvBTL65":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL65") == false) {
									return true;
								}
							}
							break;
						case "tvBTL66":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL66") == false) {
									return true;
								}
							}
							break;
						case "tvBTL67":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL67") == false) {
									return true;
								}
							}
							break;
						case "tvBTL68":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL68") == false) {
									return true;
								}
							}
							break;
						case "tvBTL69":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL69") == false) {
									return true;
								}
							}
							break;
						case "tvBTL70":
							if (checkSceneLog ("s305_0") == true) {
								if (checkSceneLog ("s501_0") == false && checkSceneLog ("tvBTL70") == false) {
									return true;
								}
							}
							break;


						// ua02_0 to ua06_0 form a chain. Each step needs the previous ua id and
						// any one of three listed scenes, and all of them close once s501_0 is
						// logged. For ua04_0, having ua03_0h logged plus s303_1 alone is enough,
						// even if s203_1 and s402_2 are not.
						case "ua02_0":
							if ( checkSceneLog("s501_0") == false && checkSceneLog("ua01_0h") == true )
							{
								if( checkSceneLog("s201_1") == true || checkSceneLog("s302_0") == true || checkSceneLog("s401_2") == true ) {
									if( checkSceneLog("ua02_0") == false ) {
										return true;
									}
								}
							}
							break;
						// Same shape as ua02_0, with ua02_0 as the predecessor. Its three
						// alternatives are s202_2, s302_0 and s401_2.
						case "ua03_0h":
							if ( checkSceneLog("s501_0") == false && checkSceneLog("ua02_0") == true )
							{
								if( checkSceneLog("s202_2") == true || checkSceneLog("s302_0") == true || checkSceneLog("s401_2") == true ) {
									if( checkSceneLog("ua03_0h") == false ) {
										return true;
									}
								}
							}
							break;
						case "ua04_0":
							if ( checkSceneLog("s501_0") == false && checkSceneLog("ua03_0h") == true )
							{
								if( checkSceneLog("s203_1") == true || checkSceneLog("s303_1") == true || checkSceneLog("s402_2") == true ) {
									if( checkSceneLog("ua04_0") == false ) {
										return true;
									}
								}
							}
							break;
						case "ua05_0h":
							if ( checkSceneLog("s501_0") == false && checkSceneLog("ua04_0") == true )
							{
								if( checkSceneLog("s204_1") == true || checkSceneLog("s303_1") == true || checkSceneLog("s403_2") == true ) {
									if( checkSceneLog("ua05_0h") == false ) {
										return true;
									}
								}
							}
							break;
						case "ua06_0":
							if ( checkSceneLog("s501_0") == false && checkSceneLog("ua05_0h") == true )
							{
								if( checkSceneLog("s205_2") == true || checkSceneLog("s305_0") == true || checkSceneLog("s405_0") == true ) {
									if( checkSceneLog("ua06_0") == false ) {
										return true;
									}
								}
							}
							break;

						// ua07_0h and ua08_0 both hang off ua06_0 and differ only in the extra
						// scene they wait for: ui05_3 for ua07_0h and ui06_0 for ua08_0. Neither
						// has a closing scene other than its own id.
						case "ua07_0h":
							if( checkSceneLog("ua06_0") && checkSceneLog( "ui05_3" ) == true && checkSceneLog("ua07_0h") == false) {
								return true;
							}
							break;
						case "ua08_0":
							if( checkSceneLog("ua06_0") && checkSceneLog( "ui06_0" ) == true && checkSceneLog("ua08_0") == false) {
								return true;
							}
							break;
						// ua11_0 needs ui06_0, ua08_0 and s508_0, and closes once s602_0 is
						// logged. ua12_0 and ua13_0 continue the chain, each with its own window:
						// s701_0 to s801_0, then s802_0 to s802_1.
						case "ua11_0":
							if( checkSceneLog( "ui06_0" ) == true && checkSceneLog("ua08_0") && checkSceneLog("s508_0") == true && checkSceneLog("s602_0") == false && checkSceneLog("ua11_0") == false) {
								return true;
							}
							break;
						case "ua12_0":
							if( checkSceneLog("ua11_0") && checkSceneLog("s701_0") == true && checkSceneLog("s801_0") == false && checkSceneLog("ua12_0") == false) {
								return true;
							}
							break;
						case "ua13_0":
							if( checkSceneLog("ua12_0") && checkSceneLog("s802_0") == true && checkSceneLog("s802_1") == false && checkSceneLog("ua13_0") == false) {
								return true;
							}
							break;
						// Opens with s803_3 after ua13_0 and closes once s804_0 is logged.
						case "ua14_0h":
							if( checkSceneLog("ua13_0") && checkSceneLog("s803_3") == true && checkSceneLog("s804_0") == false && checkSceneLog("ua14_0") == false) {
								return true;
							}
							break;
						// Matches the ua15_0hed rule on the "sendroot" path. s806_0ed and ua14_0h
						// must be logged, and neither ua15_0hed nor sendf may be.
						case "ua15_0hed":
							if (checkSceneLog ("s806_0ed") && checkSceneLog ("ua14_0h") &&
							    checkSceneLog ("ua15_0hed") == false && checkSceneLog ("sendf") == false) {
								return true;
							}
							break;

						// ua51_0 needs chaos above 3, so chaos 3 fails and chaos 4 passes. It
						// shares ui06_0 and s508_0 with ua11_0 but closes on s603_0 instead of
						// s602_0. Chaos and law are read from UserDataSet.Save.gameData, while
						// chapter is read from _userData.gameData elsewhere in this method.
						case "ua51_0":
							if( checkSceneLog( "ui06_0" ) == true && checkSceneLog("s508_0") == true && UserDataSet.Save.gameData.chaos > 3 && checkSceneLog("s603_0") == false && checkSceneLog("ua51_0") == false) {
								return true;
							}
							break;
						case "ua52_0h":
							// love must be at least 5. As ua51_0, it needs s508_0 and closes with
							// s603_0, and also once the neighbouring ua51_0 is read. The read
							// guard still stops ua52_0h from repeating.
							if( checkSceneLog("s508_0") == true && heroineData.love >= 5 && checkSceneLog("s603_0") == false && checkSceneLog("ua51_0") == false) {
								return true;
							}
							break;
						// ua53_0 and ua54_0h both need s653_1 and s655_0. ua53_0 comes after
						// ua52_0h and ua54_0h after ua53_0, and neither closes on anything but its
						// own id.
						case "ua53_0":
							if( checkSceneLog("s653_1") == true && checkSceneLog("s655_0") == true && checkSceneLog("ua52_0h") == true && checkSceneLog("ua53_0") == false) {
								return true;
							}
							break;
						case "ua54_0h":
							if( checkSceneLog("s653_1") == true && checkSceneLog("s655_0") == true && checkSceneLog("ua53_0") == true && checkSceneLog("ua54_0h") == false) {
								return true;
							}
							break;
						// ua55_0h needs only ue55_1, an id from the ue series. ua56_0 needs s751_2
						// and ue55_1 and closes once s851_0 is logged. ua57_0h follows ua56_0 with
						// no further limit.
						case "ua55_0h":
							if( checkSceneLog("ue55_1") == true && checkSceneLog("ua55_0h") == false) {
								return true;
							}
							break;
						case "ua56_0":
							if( checkSceneLog("s751_2") == true && checkSceneLog("ue55_1") == true && checkSceneLog("s851_0") == false && checkSceneLog("ua56_0") == false) {
								return true;
							}
							break;

						case "ua57_0h":
							if( checkSceneLog("ua56_0") && checkSceneLog("ua57_0h") == false) {
								return true;
							}
							break;
						// Opens with s854_1 and ua52_1 and closes once s855_0 is logged.
						case "ua58_0":
							if( checkSceneLog("s854_1") == true && checkSceneLog("ua52_1") == true && checkSceneLog("s855_0") == false && checkSceneLog("ua58_0") == false) {
								return true;
							}
							break;

						// Like the other ids in this list ending in "hed", it needs s859_0ed or
						// s806_0ed and refuses once sendf is logged. Here s859_0ed and ua58_0 must
						// both be logged.
						case "ua59_0hed":
							if (checkSceneLog ("s859_0ed") == true &&
							    checkSceneLog ("ua58_0") == true &&
							    checkSceneLog ("ua59_0hed") == false && checkSceneLog ("sendf") == false) {
								return true;
							}

							break;

						// ub01_0h opens after s205_2. ub04_0 and ub05_0 then step forward one id
						// at a time, each needing the id before it.
						case "ub01_0h":
							if( checkSceneLog("s205_2") == true && checkSceneLog("ub01_0h") == false) {
								return true;
							}
							break;

						case "ub02_0h":
							if( checkSceneLog("ub01_0h") == true && checkSceneLog("ub02_0") == false) {
								return true;
							}
							break;

						case "ub04_0":
							if( checkSceneLog("ub02_0h") == true && checkSceneLog("ub04_0") == false) {
								return true;
							}
							break;

						case "ub05_0":
							if( checkSceneLog("ub04_0") == true && checkSceneLog("ub05_0") == false) {
								return true;
							}
							break;

						// ub06_0h starts from xb03_0 rather than from the ub chain. It is the
						// branch point: ub07_0 and ub51_0 both require it, and each refuses once
						// the other is logged. Reading either one closes the other route for good.
						case "ub06_0h":
							if( checkSceneLog("xb03_0") == true && checkSceneLog("ub06_0h") == false) {
								return true;
							}
							break;

						case "ub07_0":
							if( checkSceneLog("ub06_0h") == true && checkSceneLog("ub51_0") == false && checkSceneLog("ub07_0") == false) {
								return true;
							}
							break;
						// ub11_0 to ub14_0 each need only ub07_0, not one another. After ub07_0
						// they can be read in any order, as long as ub51_0 stays unlogged.
						case "ub11_0":
							if( checkSceneLog("ub07_0") == true && checkSceneLog("ub51_0") == false && checkSceneLog("ub11_0") == false) {
								return true;
							}
							break;

						case "ub12_0":
							if( checkSceneLog("ub07_0") == true && checkSceneLog("ub51_0") == false && checkSceneLog("ub12_0") == false) {
								return true;
							}
							break;

						case "ub13_0h":
							if( checkSceneLog("ub07_0") == true && checkSceneLog("ub51_0") == false && checkSceneLog("ub13_0h") == false) {
								return true;
							}
							break;

						case "ub14_0":
							if( checkSceneLog("ub07_0") == true && checkSceneLog("ub51_0") == false && checkSceneLog("ub14_0") == false) {
								return true;
							}
							break;

						// Needs ub07_0 and s806_0ed, and closes on ub51_0, on its own id or on
						// sendf.
						case "ub15_0hed":
							if (checkSceneLog ("ub07_0") && checkSceneLog ("s806_0ed") &&
							    checkSceneLog ("ub51_0") == false && checkSceneLog ("ub15_0hed") == false && checkSceneLog ("sendf") == false) {
								return true;
							}
							break;


						// ub51_0 needs chaos of at least 4. Its chain, ub52_0h through ub60_0hed,
						// requires each predecessor in turn and keeps refusing once ub07_0 is
						// logged, so the ub07_0 side stays shut for this whole route.
						case "ub51_0":
							if( checkSceneLog("ub06_0h") == true && UserDataSet.Save.gameData.chaos > 3 && checkSceneLog("ub07_0") == false && checkSceneLog("ub51_0") == false) {
								return true;
							}
							break;
						case "ub52_0h":
							if( checkSceneLog("ub51_0") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub52_0h") == false) {
								return true;
							}
							break;
						case "ub53_0":
							if( checkSceneLog("ub52_0h") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub53_0") == false) {
								return true;
							}
							break;
						case "ub54_0h":
							if( checkSceneLog("ub53_0") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub54_0h") == false) {
								return true;
							}
							break;
						case "ub55_0":
							if( checkSceneLog("ub54_0h") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub55_0") == false) {
								return true;
							}
							break;
						case "ub56_0h":
							if( checkSceneLog("ub55_0") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub56_0h") == false) {
								return true;
							}
							break;
						// ub57_0 adds chapter 7 or later, and ub59_0 adds chapter 8 or later plus
						// ub54_1. For example, with ub58_0h and ub54_1 logged but chapter 7,
						// ub59_0 is false until chapter reaches 8.
						case "ub57_0":
							if( checkSceneLog("ub56_0h") == true && _userData.gameData.chapter >= 7 && checkSceneLog("ub07_0") == false && checkSceneLog("ub57_0") == false) {
								return true;
							}
							break;
						case "ub58_0h":
							if( checkSceneLog("ub57_0") == true && checkSceneLog("ub07_0") == false && checkSceneLog("ub58_0h") == false) {
								return true;
							}
							break;
						case "ub59_0":
							if( checkSceneLog("ub58_0h") == true && checkSceneLog("ub54_1") == true && _userData.gameData.chapter >= 8 && checkSceneLog("ub07_0") == false && checkSceneLog("ub59_0") == false) {
								return true;
							}
							break;
						// chaos > 3 is tested again here. If chaos has fallen to 3 or below since
						// ub51_0, ub60_0hed stays closed even though every scene requirement is
						// met.
						case "ub60_0hed":
							if (checkSceneLog ("ub59_0") == true && checkSceneLog ("s859_0ed") == true &&
							    checkSceneLog ("ub07_0") == false && checkSceneLog ("ub60_0hed") == false &&
							    UserDataSet.Save.gameData.chaos > 3 && checkSceneLog ("sendf") == false) {
								return true;
							}

							break;


						// uc01_0h opens after s305_0. uc02_0 and uc03_0h each need only uc01_0h,
						// so uc03_0h does not wait for uc02_0. The chain then continues through
						// uc04_0 to uc07_0.
						case "uc01_0h":
							if( checkSceneLog("s305_0") == true && checkSceneLog("uc01_0h") == false) {
								return true;
							}
							break;

						case "uc02_0":
							if( checkSceneLog("uc01_0h") == true && checkSceneLog("uc02_0") == false) {
								return true;
							}
							break;

						case "uc03_0h":
							if( checkSceneLog("uc01_0h") == true && checkSceneLog("uc03_0h") == false) {
								return true;
							}
							break;

						case "uc04_0":
							if( checkSceneLog("uc03_0h") == true && checkSceneLog("uc04_0") == false) {
								return true;
							}
							break;

						case "uc05_0h":
							if( checkSceneLog("uc04_0") == true && checkSceneLog("uc05_0h") == false) {
								return true;
							}
							break;

						case "uc06_0":
							if( checkSceneLog("uc05_0h") == true && checkSceneLog("uc06_0") == false) {
								return true;
							}
							break;

						case "uc07_0":
							if( checkSceneLog("uc06_0") == true && checkSceneLog("uc07_0") == false) {
								return true;
							}
							break;
						// uc11_0 and uc51_0 both need uc07_0, and each refuses once the other is
						// logged. This splits the uc route into two exclusive branches, the same
						// way ub07_0 and ub51_0 split the ub route.
						case "uc11_0":
							if( checkSceneLog("uc07_0") == true && checkSceneLog("uc51_0") == false && checkSceneLog("uc11_0") == false) {
								return true;
							}
							break;

						case "uc12_0":
							if( checkSceneLog("uc11_0") == true && checkSceneLog("uc12_0") == false) {
								return true;
							}
							break;

						case "uc13_0h":
							if( checkSceneLog("uc12_0") == true && checkSceneLog("uc13_0h") == false) {
								return true;
							}
							break;

						// uc14_0 depends on uc12_1 rather than on uc13_0h, and is open only
						// between s802_0 and s802_1.
						case "uc14_0":
							if( checkSceneLog("uc12_1") == true && checkSceneLog("s802_0") == true && checkSceneLog("s802_1") == false && checkSceneLog("uc14_0") == false) {
								return true;
							}
							break;

						// Needs uc14_0 and s806_0ed, and closes on its own id or on sendf.
						case "uc15_0hed":
							if( checkSceneLog("uc14_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("uc15_0hed") == false  && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// This is the other side of the uc split. uc52_0h through uc59_0 each need
						// only the id before them, and uc60_0hed adds s859_0ed and the sendf
						// guard.
						case "uc51_0":
							if( checkSceneLog("uc07_0") == true && checkSceneLog("uc11_0") == false && checkSceneLog("uc51_0") == false) {
								return true;
							}
							break;

						case "uc52_0h":
							if( checkSceneLog("uc51_0") == true && checkSceneLog("uc52_0h") == false) {
								return true;
							}
							break;
						case "uc53_0":
							if( checkSceneLog("uc52_0h") == true && checkSceneLog("uc53_0") == false) {
								return true;
							}
							break;
						case "uc54_0h":
							if( checkSceneLog("uc53_0") == true && checkSceneLog("uc54_0h") == false) {
								return true;
							}
							break;
						case "uc55_0":
							if( checkSceneLog("uc54_0h") == true && checkSceneLog("uc55_0") == false) {
								return true;
							}
							break;
						case "uc56_0h":
							if( checkSceneLog("uc55_0") == true && checkSceneLog("uc56_0h") == false) {
								return true;
							}
							break;
						case "uc57_0":
							if( checkSceneLog("uc56_0h") == true && checkSceneLog("uc57_0") == false) {
								return true;
							}
							break;
						case "uc58_0h":
							if( checkSceneLog("uc57_0") == true && checkSceneLog("uc58_0h") == false) {
								return true;
							}
							break;
						case "uc59_0":
							if( checkSceneLog("uc58_0h") == true && checkSceneLog("uc59_0") == false) {
								return true;
							}
							break;
						case "uc60_0hed":
							if( checkSceneLog("uc59_0") == true && checkSceneLog("s859_0ed") == true && checkSceneLog("uc60_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;


						// ud01_0h opens after s405_0. ud02_0 to ud07_0 each need the id before
						// them and nothing else.
						case "ud01_0h":
							if( checkSceneLog("s405_0") == true && checkSceneLog("ud01_0h") == false) {
								return true;
							}
							break;
						case "ud02_0":
							if( checkSceneLog("ud01_0h") == true && checkSceneLog("ud02_0") == false) {
								return true;
							}
							break;
						case "ud03_0h":
							if( checkSceneLog("ud02_0") == true && checkSceneLog("ud03_0h") == false) {
								return true;
							}
							break;
						case "ud04_0":
							if( checkSceneLog("ud03_0h") == true && checkSceneLog("ud04_0") == false) {
								return true;
							}
							break;

						case "ud05_0":
							if( checkSceneLog("ud04_0") == true && checkSceneLog("ud05_0") == false) {
								return true;
							}
							break;

						case "ud06_0h":
							if( checkSceneLog("ud05_0") == true && checkSceneLog("ud06_0h") == false) {
								return true;
							}
							break;

						case "ud07_0":
							if( checkSceneLog("ud06_0h") == true && checkSceneLog("ud07_0") == false) {
								return true;
							}
							break;
						// ud11_0 and ud51_0 both need ud07_0 and each refuses once the other is
						// logged, so only one of the two ud branches can be started.
						case "ud11_0":
							if( checkSceneLog("ud07_0") == true && checkSceneLog("ud51_0") == false && checkSceneLog("ud11_0") == false) {
								return true;
							}
							break;

						case "ud12_0":
							if( checkSceneLog("ud11_0") == true && checkSceneLog("ud12_0") == false) {
								return true;
							}
							break;

						case "ud13_0h":
							if( checkSceneLog("ud12_0") == true && checkSceneLog("ud13_0h") == false) {
								return true;
							}
							break;

						case "ud14_0":
							if( checkSceneLog("ud13_0h") == true && checkSceneLog("ud14_0") == false) {
								return true;
							}
							break;

						// Closes the ud11_0 branch. It needs ud14_0 and s806_0ed, and neither its
						// own id nor sendf logged.
						case "ud15_0hed":
							if( checkSceneLog("ud14_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("ud15_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// ud52_0h through ud59_0 follow ud51_0 one id at a time, and ud60_0hed
						// ends this branch on s859_0ed.
						case "ud51_0":
							if( checkSceneLog("ud07_0") == true && checkSceneLog("ud11_0") == false && checkSceneLog("ud51_0") == false) {
								return true;
							}
							break;

						case "ud52_0h":
							if( checkSceneLog("ud51_0") == true && checkSceneLog("ud52_0h") == false) {
								return true;
							}
							break;
						case "ud53_0":
							if( checkSceneLog("ud52_0h") == true && checkSceneLog("ud53_0") == false) {
								return true;
							}
							break;
						case "ud54_0h":
							if( checkSceneLog("ud53_0") == true && checkSceneLog("ud54_0h") == false) {
								return true;
							}
							break;
						case "ud55_0h":
							if( checkSceneLog("ud54_0h") == true && checkSceneLog("ud55_0h") == false) {
								return true;
							}
							break;
						case "ud56_0":
							if( checkSceneLog("ud55_0h") == true && checkSceneLog("ud56_0") == false) {
								return true;
							}
							break;
						case "ud57_0h":
							if( checkSceneLog("ud56_0") == true && checkSceneLog("ud57_0h") == false) {
								return true;
							}
							break;
						case "ud58_0":
							if( checkSceneLog("ud57_0h") == true && checkSceneLog("ud58_0") == false) {
								return true;
							}
							break;
						case "ud59_0":
							if( checkSceneLog("ud58_0") == true && checkSceneLog("ud59_0") == false) {
								return true;
							}
							break;
						case "ud60_0hed":
							if( checkSceneLog("ud59_0") == true && checkSceneLog("s859_0ed") == true && checkSceneLog("ud60_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;


						// ue01_0 opens after ui05_2 and closes once s501_0 is logged. ue02_0h and
						// ue03_0 follow it with no further limits.
						case "ue01_0":
							if( checkSceneLog("ui05_2") == true && checkSceneLog("s501_0") == false && checkSceneLog("ue01_0") == false) {
								return true;
							}
							break;

						case "ue02_0h":
							if( checkSceneLog("ue01_0") == true && checkSceneLog("ue02_0h") == false) {
								return true;
							}
							break;

						case "ue03_0":
							if( checkSceneLog("ue02_0h") == true && checkSceneLog("ue03_0") == false) {
								return true;
							}
							break;


						// ue11_0 to ue17_0hed form a single chain. ue15_0 alone adds a chapter
						// limit: chapter 8 or later, so ue14_0h logged at chapter 7 is not yet
						// enough.
						case "ue11_0":
							if( checkSceneLog("ue03_0") == true && checkSceneLog("ue11_0") == false) {
								return true;
							}
							break;
						case "ue12_0h":
							if( checkSceneLog("ue11_0") == true && checkSceneLog("ue12_0h") == false) {
								return true;
							}
							break;
						case "ue13_0":
							if( checkSceneLog("ue12_0h") == true && checkSceneLog("ue13_0") == false) {
								return true;
							}
							break;
						case "ue14_0h":
							if( checkSceneLog("ue13_0") == true && checkSceneLog("ue14_0h") == false) {
								return true;
							}
							break;
						case "ue15_0":
							if( checkSceneLog("ue14_0h") == true && _userData.gameData.chapter >= 8 && checkSceneLog("ue15_0") == false) {
								return true;
							}
							break;
						case "ue16_0":
							if( checkSceneLog("ue15_0") == true && checkSceneLog("ue16_0") == false) {
								return true;
							}
							break;
						case "ue17_0hed":
							if( checkSceneLog("ue16_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("ue17_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// This chain starts from ue52_0h and steps through ue59_0, and ue60_0hed
						// ends it on s859_0ed.
						case "ue53_0":
							if( checkSceneLog("ue52_0h") == true && checkSceneLog("ue53_0") == false) {
								return true;
							}
							break;
						case "ue54_0":
							if( checkSceneLog("ue53_0") == true && checkSceneLog("ue54_0") == false) {
								return true;
							}
							break;
						case "ue55_0h":
							if( checkSceneLog("ue54_0") == true && checkSceneLog("ue55_0h") == false) {
								return true;
							}
							break;
						case "ue56_0h":
							if( checkSceneLog("ue55_0h") == true && checkSceneLog("ue56_0h") == false) {
								return true;
							}
							break;
						case "ue57_0":
							if( checkSceneLog("ue56_0h") == true && checkSceneLog("ue57_0") == false) {
								return true;
							}
							break;
						case "ue58_0h":
							if( checkSceneLog("ue57_0") == true && checkSceneLog("ue58_0h") == false) {
								return true;
							}
							break;
						case "ue59_0":
							if( checkSceneLog("ue58_0h") == true && checkSceneLog("ue59_0") == false) {
								return true;
							}
							break;
						case "ue60_0hed":
							if( checkSceneLog("ue59_0") == true && checkSceneLog("s859_0ed") == true && checkSceneLog("ue60_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;


						// The uf route begins from uf01_0h and steps through uf07_0. uf11_0 and
						// uf51_0 then split it the same way as uc and ud.
						case "uf02_0":
							if( checkSceneLog("uf01_0h") == true && checkSceneLog("uf02_0") == false) {
								return true;
							}
							break;

						case "uf03_0h":
							if( checkSceneLog("uf02_0") == true && checkSceneLog("uf03_0h") == false) {
								return true;
							}
							break;
						case "uf04_0":
							if( checkSceneLog("uf03_0h") == true && checkSceneLog("uf04_0") == false) {
								return true;
							}
							break;

						case "uf05_0h":
							if( checkSceneLog("uf04_0") == true && checkSceneLog("uf05_0h") == false) {
								return true;
							}
							break;

						case "uf06_0":
							if( checkSceneLog("uf05_0h") == true && checkSceneLog("uf06_0") == false) {
								return true;
							}
							break;

						case "uf07_0":
							if( checkSceneLog("uf06_0") == true && checkSceneLog("uf07_0") == false) {
								return true;
							}
							break;
						// uf11_0 and uf51_0 exclude each other: each needs uf07_0 and refuses once
						// the other is logged.
						case "uf11_0":
							if( checkSceneLog("uf07_0") == true && checkSceneLog("uf51_0") == false && checkSceneLog("uf11_0") == false) {
								return true;
							}
							break;

						case "uf12_0":
							if( checkSceneLog("uf11_0") == true && checkSceneLog("uf12_0") == false) {
								return true;
							}
							break;

						case "uf13_0h":
							if( checkSceneLog("uf12_0") == true && checkSceneLog("uf13_0h") == false) {
								return true;
							}
							break;

						case "uf14_0":
							if( checkSceneLog("uf13_0h") == true && checkSceneLog("uf14_0") == false) {
								return true;
							}
							break;

						case "uf15_0hed":
							if( checkSceneLog("uf14_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("uf15_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// This is the uf51_0 branch: uf52_0h through uf59_0 follow one another,
						// and uf60_0hed needs s859_0ed.
						case "uf51_0":
							if( checkSceneLog("uf07_0") == true && checkSceneLog("uf11_0") == false && checkSceneLog("uf51_0") == false) {
								return true;
							}
							break;

						case "uf52_0h":
							if( checkSceneLog("uf51_0") == true && checkSceneLog("uf52_0h") == false) {
								return true;
							}
							break;
						case "uf53_0":
							if( checkSceneLog("uf52_0h") == true && checkSceneLog("uf53_0") == false) {
								return true;
							}
							break;
						case "uf54_0h":
							if( checkSceneLog("uf53_0") == true && checkSceneLog("uf54_0h") == false) {
								return true;
							}
							break;
						case "uf55_0h":
							if( checkSceneLog("uf54_0h") == true && checkSceneLog("uf55_0h") == false) {
								return true;
							}
							break;
						case "uf56_0":
							if( checkSceneLog("uf55_0h") == true && checkSceneLog("uf56_0") == false) {
								return true;
							}
							break;
						case "uf57_0h":
							if( checkSceneLog("uf56_0") == true && checkSceneLog("uf57_0h") == false) {
								return true;
							}
							break;
						case "uf58_0":
							if( checkSceneLog("uf57_0h") == true && checkSceneLog("uf58_0") == false) {
								return true;
							}
							break;
						case "uf59_0":
							if( checkSceneLog("uf58_0") == true && checkSceneLog("uf59_0") == false) {
								return true;
							}
							break;
						case "uf60_0hed":
							if( checkSceneLog("uf59_0") == true && checkSceneLog("s859_0ed") == true && checkSceneLog("uf60_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;



						// The ug route copies the uf route's shape: it begins from ug01_0h, steps
						// through ug07_0, and then splits into the exclusive ug11_0 and ug51_0
						// branches.
						case "ug02_0":
							if( checkSceneLog("ug01_0h") == true && checkSceneLog("ug02_0") == false) {
								return true;
							}
							break;

						case "ug03_0h":
							if( checkSceneLog("ug02_0") == true && checkSceneLog("ug03_0h") == false) {
								return true;
							}
							break;
						case "ug04_0":
							if( checkSceneLog("ug03_0h") == true && checkSceneLog("ug04_0") == false) {
								return true;
							}
							break;

						case "ug05_0h":
							if( checkSceneLog("ug04_0") == true && checkSceneLog("ug05_0h") == false) {
								return true;
							}
							break;

						case "ug06_0":
							if( checkSceneLog("ug05_0h") == true && checkSceneLog("ug06_0") == false) {
								return true;
							}
							break;

						case "ug07_0":
							if( checkSceneLog("ug06_0") == true && checkSceneLog("ug07_0") == false) {
								return true;
							}
							break;
						case "ug11_0":
							if( checkSceneLog("ug07_0") == true && checkSceneLog("ug51_0") == false && checkSceneLog("ug11_0") == false) {
								return true;
							}
							break;

						case "ug12_0":
							if( checkSceneLog("ug11_0") == true && checkSceneLog("ug12_0") == false) {
								return true;
							}
							break;

						case "ug13_0h":
							if( checkSceneLog("ug12_0") == true && checkSceneLog("ug13_0h") == false) {
								return true;
							}
							break;

						case "ug14_0":
							if( checkSceneLog("ug13_0h") == true && checkSceneLog("ug14_0") == false) {
								return true;
							}
							break;

						case "ug15_0hed":
							if( checkSceneLog("ug14_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("ug15_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// ug51_0 and ug11_0 refuse each other once either is logged. ug52_0h
						// through ug60_0hed follow ug51_0 in strict order.
						case "ug51_0":
							if( checkSceneLog("ug07_0") == true && checkSceneLog("ug11_0") == false && checkSceneLog("ug51_0") == false) {
								return true;
							}
							break;

						case "ug52_0h":
							if( checkSceneLog("ug51_0") == true && checkSceneLog("ug52_0h") == false) {
								return true;
							}
							break;
						case "ug53_0":
							if( checkSceneLog("ug52_0h") == true && checkSceneLog("ug53_0") == false) {
								return true;
							}
							break;
						case "ug54_0h":
							if( checkSceneLog("ug53_0") == true && checkSceneLog("ug54_0h") == false) {
								return true;
							}
							break;
						case "ug55_0":
							if( checkSceneLog("ug54_0h") == true && checkSceneLog("ug55_0") == false) {
								return true;
							}
							break;
						case "ug56_0h":
							if( checkSceneLog("ug55_0") == true && checkSceneLog("ug56_0h") == false) {
								return true;
							}
							break;
						case "ug57_0":
							if( checkSceneLog("ug56_0h") == true && checkSceneLog("ug57_0") == false) {
								return true;
							}
							break;
						case "ug58_0h":
							if( checkSceneLog("ug57_0") == true && checkSceneLog("ug58_0h") == false) {
								return true;
							}
							break;
						case "ug59_0":
							if( checkSceneLog("ug58_0h") == true && checkSceneLog("ug59_0") == false) {
								return true;
							}
							break;
						case "ug60_0hed":
							if( checkSceneLog("ug59_0") == true && checkSceneLog("s859_0ed") == true && checkSceneLog("ug60_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;

						// uh01_0 opens once both s501_0 and ui06_0 are logged, and closes if any
						// of s501_1, ue03_0 or ug02_0 is logged.
						case "uh01_0":
							if( checkSceneLog("s501_0") == true && checkSceneLog("ui06_0") == true && checkSceneLog("s501_1") == false&& checkSceneLog("ue03_0") == false && checkSceneLog("ug02_0") == false ) {
								return true;
							}
							break;

						// uh11_0 and uh12_0 are open while s753_2 is logged and s851_0 is not,
						// with uh12_0 also needing ue55_1. uh13_0h and uh14_0 take over between
						// s851_0 and s855_0.
						case "uh11_0":
							if( checkSceneLog("uh02_0h") && checkSceneLog("s753_2") == true && checkSceneLog("s851_0") == false && checkSceneLog("uh11_0") == false) {
								return true;
							}
							break;

						case "uh12_0":
							if( checkSceneLog("uh11_0") && checkSceneLog("s753_2") == true && checkSceneLog("ue55_1") == true && checkSceneLog("s851_0") == false && checkSceneLog("uh12_0") == false) {
								return true;
							}
							break;

						case "uh13_0h":
							if( checkSceneLog("uh12_0") == true && checkSceneLog("s851_0") == true && checkSceneLog("s855_0") == false && checkSceneLog("uh13_0h") == false) {
								return true;
							}
							break;

						case "uh14_0":
							if( checkSceneLog("uh13_0h") == true && checkSceneLog("s854_1") == true && checkSceneLog("s855_0") == false && checkSceneLog("uh14_0") == false) {
								return true;
							}
							break;

						// Needs uh14_0 and s806_0ed, and closes on its own id or on sendf.
						case "uh15_0hed":
							if( checkSceneLog("uh14_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("uh15_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;



						// uh53_0 to uh55_0h share the window from s701_0 to s801_0. uh56_0 moves
						// to the s801_2 to s802_0 window, and uh57_0 to the s803_3 to s804_0
						// window. Each step also needs the previous uh id.
						case "uh53_0":
							if( checkSceneLog("uh52_0") == true && checkSceneLog("s701_0") == true && checkSceneLog("s801_0") == false && checkSceneLog("uh53_0") == false) {
								return true;
							}
							break;

						case "uh54_0h":
							if( checkSceneLog("uh53_0") == true && checkSceneLog("s701_0") == true && checkSceneLog("s801_0") == false && checkSceneLog("uh54_0h") == false) {
								return true;
							}
							break;
						case "uh55_0h":
							if( checkSceneLog("uh54_0h") == true && checkSceneLog("s701_0") == true && checkSceneLog("s801_0") == false && checkSceneLog("uh55_0h") == false) {
								return true;
							}
							break;
						case "uh56_0":
							if( checkSceneLog("uh55_0h") == true && checkSceneLog("s801_2") == true && checkSceneLog("s802_0") == false && checkSceneLog("uh56_0") == false) {
								return true;
							}
							break;
						case "uh57_0":
							if( checkSceneLog("uh56_0") == true && checkSceneLog("s803_3") == true && checkSceneLog("s804_0") == false && checkSceneLog("uh57_0") == false) {
								return true;
							}
							break;
						// Ends the uh53_0 chain: it needs uh57_0 and s806_0ed, and neither its own
						// id nor sendf logged.
						case "uh58_0hed":
							if( checkSceneLog("uh57_0") == true && checkSceneLog("s806_0ed") == true && checkSceneLog("uh58_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;




						// ui02_0 needs ui01_3 plus any one of s201_1, s302_0 or s401_2. It closes
						// once ui03_0, s403_2 or s501_0 is logged, or once it has been read
						// itself.
						case "ui02_0":
							if( checkSceneLog("ui01_3") == true && checkSceneLog("ui03_0") == false && checkSceneLog("s403_2") == false&& checkSceneLog("s501_0") == false ) {
								if( checkSceneLog("s201_1") == true || checkSceneLog("s302_0") == true || checkSceneLog("s401_2") == true ) {
									if( checkSceneLog("ui02_0") == false ) {
										return true;
									}
								}
							}
							break;

						// Follows ui02_0 and closes on s403_2, s501_0 or its own id.
						case "ui03_0h":
							if( checkSceneLog("ui02_0") == true &&checkSceneLog("s403_2") == false&& checkSceneLog("s501_0") == false && checkSceneLog("ui03_0h") == false ) {
								return true;
							}
							break;

						// ui04_0, ui05_0 and ui06_0 need the sum of chaos and law to reach 10, 20
						// and 30 in turn. For example, chaos 6 and law 5 give 11, which passes
						// ui04_0 but not ui05_0. ui05_0 also needs ua05_0h and ui06_0 needs
						// ua07_0h, tying this chain to the ua chain.
						case "ui04_0":
							if( checkSceneLog("ui03_0h") && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 10 && checkSceneLog("s501_0") == false && checkSceneLog("ui04_0") == false) {
								return true;
							}
							break;

						case "ui05_0":
							if( checkSceneLog("ui04_0") && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 20 && checkSceneLog("ua05_0h") && checkSceneLog("s501_0") == false && checkSceneLog("ui05_0") == false) {
								return true;
							}
							break;

						case "ui06_0":
							if( checkSceneLog("ui05_3") && UserDataSet.Save.gameData.chaos + UserDataSet.Save.gameData.law >= 30 && checkSceneLog("ua07_0h") && checkSceneLog("s501_0") == false && checkSceneLog("ui06_0") == false) {
								return true;
							}
							break;


						// ui11_0 and ui12_0h share the s701_0 to s801_0 window, and ui13_0 uses
						// the s803_3 to s804_0 window.
						case "ui11_0":
							if( checkSceneLog("ui06_0") == true && checkSceneLog("s701_0") && checkSceneLog("s801_0") == false && checkSceneLog("ui11_0") == false) {
								return true;
							}
							break;

						case "ui12_0h":
							if( checkSceneLog("ui11_0") && checkSceneLog("s701_0") && checkSceneLog("s801_0") == false && checkSceneLog("ui12_0h") == false) {
								return true;
							}
							break;
						case "ui13_0":
							if( checkSceneLog("ui12_0h") && checkSceneLog("s803_3") && checkSceneLog("s804_0") == false && checkSceneLog("ui13_0") == false) {
								return true;
							}
							break;
						case "ui14_0hed":
							// love must be at least 4.
							if( checkSceneLog("ui13_0") == true && checkSceneLog("s859_0ed") && heroineData.love >= 4 && checkSceneLog("ui14_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;

						// uj21_0 opens after ui05_1 and closes once s501_0 is logged. uj22_0h and
						// uj51_0 both hang off uj21_1h, with the windows s752_1 to s851_0 and
						// s803_3 to s804_0 respectively.
						case "uj21_0":
							if( checkSceneLog("ui05_1") == true && checkSceneLog("s501_0") == false && checkSceneLog("uj21_0") == false) {
								return true;
							}
							break;

						case "uj22_0h":
							if( checkSceneLog("uj21_1h") == true && checkSceneLog("s752_1") == true && checkSceneLog("s851_0") == false && checkSceneLog("uj22_0h") == false) {
								return true;
							}
							break;

						// Follows uj22_0h and is open between s851_0 and s855_0.
						case "uj23_0":
							if( checkSceneLog("uj22_0h") == true && checkSceneLog("s851_0") == true && checkSceneLog("s855_0") == false && checkSceneLog("uj23_0") == false) {
								return true;
							}
							break;



						case "uj51_0":
							if( checkSceneLog("uj21_1h") && checkSceneLog("s803_3") && checkSceneLog("s804_0") == false && checkSceneLog("uj51_0") == false) {
								return true;
							}
							break;
						// Ends the uj51_0 line: it needs uj51_0 and s806_0ed, and neither its own
						// id nor sendf logged.
						case "uj52_0hed":
							if( checkSceneLog("uj51_0") && checkSceneLog("s806_0ed") && checkSceneLog("uj52_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;


						// un02_0 needs un01_0h and s754_2. un03_0h needs s851_0, and un04_0 needs
						// zn02h and s854_1. All three close once s855_0 is logged.
						case "un02_0":
							if( checkSceneLog("un01_0h") == true && checkSceneLog("s754_2") == true && checkSceneLog("s855_0") == false && checkSceneLog("un02_0") == false) {
								return true;
							}
							break;

						case "un03_0h":
							if( checkSceneLog("un02_0") == true && checkSceneLog("s851_0") == true && checkSceneLog("s855_0") == false && checkSceneLog("un03_0h") == false) {
								return true;
							}
							break;

						case "un04_0":
							if( checkSceneLog("un03_0h") == true && checkSceneLog("zn02h") == true && checkSceneLog("s854_1") == true && checkSceneLog("s855_0") == false && checkSceneLog("un04_0") == false) {
								return true;
							}
							break;

						// uw01_0h joins two heroine chains: it needs ua12_0 and ui12_0h together
						// with s801_0, and closes once s804_0 is logged.
						case "uw01_0h":
							if( checkSceneLog("s801_0") && checkSceneLog("ua12_0") == true && checkSceneLog("ui12_0h") == true && checkSceneLog("s804_0") == false && checkSceneLog("uw01_0h") == false) {
								return true;
							}
							break;

						// Needs the four ids ua52_1, ub54_1, uc54_1 and ud54_1 from four different
						// routes, plus s751_0.
						case "uw02_0h":
							if( checkSceneLog("ua52_1") == true && checkSceneLog("ub54_1") == true && checkSceneLog("uc54_1") == true && checkSceneLog("ud54_1") == true && checkSceneLog("s751_0") == true && checkSceneLog("s859_0end") == false && checkSceneLog("uw02_0h") == false) {
								return true;
							}
							break;

						// uw03_0h needs uf54_1, ug54_1 and s701_0, and closes once s859_0ed is
						// logged. uw04_0hed needs both uw03_0h and s859_0ed, so uw03_0h has to be
						// read before s859_0ed or uw04_0hed can never open.
						case "uw03_0h":
							if( checkSceneLog("uf54_1") == true && checkSceneLog("ug54_1") == true && checkSceneLog("s701_0") == true && checkSceneLog("s859_0ed") == false && checkSceneLog("uw03_0h") == false) {
								return true;
							}
							break;

						// uw04_0hed is the widest rule in the list: eight logged scenes drawn from
						// the ua, ue, uh, uj, un and uw lines, and chaos of at least 60. For
						// example, chaos 59 keeps it closed even with every scene logged.
						case "uw04_0hed":
							if( checkSceneLog("ua58_0") == true && checkSceneLog("ue59_0") == true && checkSceneLog("uh14_1") == true && checkSceneLog("uj23_0") == true &&
							   checkSceneLog("un04_0") == true && checkSceneLog("uw02_0h") == true && checkSceneLog("uw03_0h") == true && checkSceneLog("s859_0ed") == true &&
							   UserDataSet.Save.gameData.chaos >= 60 && checkSceneLog("uw04_0hed") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;




						// Chapter limits are inclusive, so 2 <= chapter <= 4 accepts chapters 2, 3
						// and 4 and refuses 5. The trailing term recurs in many xc and zc cases up
						// to xc52_0. While s0404_3 is logged those cases stay closed, until
						// s0501_2 is logged as well.
						case "xc01_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05")  == true 
							   && checkSceneLog("xc01_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// Early links like xc02_0 and zc04h accept either sSLG06 or sSLG11. From
						// zc06h on, the same pairs are joined with && instead, so both members of
						// the pair must be logged.
						case "xc02_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG06") == true || checkSceneLog("sSLG11") == true )
							   && checkSceneLog("xc01_0") == true && checkSceneLog("xc02_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						case "zc04h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG06") == true || checkSceneLog("sSLG11") == true )
							   && checkSceneLog("xc02_0") == true && checkSceneLog("zc04h") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						case "xc03_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG07") == true || checkSceneLog("sSLG12") == true )
							   && checkSceneLog("zc04h") == true && checkSceneLog("xc03_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// xc04_0 also needs xf01_0 from the xf chain, zc05h needs xh03_0, and
						// xc05_0 needs xb04_0. So the xc chain cannot advance past these points
						// until those other chains have too.
						case "xc04_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG08") == true || checkSceneLog("sSLG13") == true )
							   && checkSceneLog("xf01_0") == true && checkSceneLog("xc03_0") == true && checkSceneLog("xc04_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						case "zc05h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG09") == true || checkSceneLog("sSLG14") == true )
							   && checkSceneLog("xh03_0") == true && checkSceneLog("xc04_0") == true && checkSceneLog("zc05h") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						case "xc05_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG10") == true || checkSceneLog("sSLG15") == true )
							   && checkSceneLog("xb04_0") == true && checkSceneLog("zc05h") == true && checkSceneLog("xc05_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}


							break;

						case "zc06h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG06") == true && checkSceneLog("sSLG11") == true 
							   && checkSceneLog("xc05_0") == true && checkSceneLog("zc06h") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// xc06_0 and xc07_0 widen the chapter window to 3–5. Each needs both ids
						// of its sSLG pair logged.
						case "xc06_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG07") == true && checkSceneLog("sSLG12") == true 
							   && checkSceneLog("zc06h") == true && checkSceneLog("xc06_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;
						case "xc07_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG08") == true && checkSceneLog("sSLG13") == true 
							   && checkSceneLog("xc06_0") == true && checkSceneLog("xc07_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// xc11_0 needs love of at least 5, while zc08h needs love of at most 5. At
						// exactly 5 both pass their love test. Each refuses once the other is
						// logged, and zc08h also refuses once zc07h is logged, so only one of the
						// two lines continues after xc07_0.
						case "xc11_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") == true && checkSceneLog("sSLG14") == true 
							   && heroineData.love >= 5 
							   && checkSceneLog("zc08h") == false && checkSceneLog("xc51_0") == false && checkSceneLog("xc07_0") == true && checkSceneLog("xc11_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}

							break;

						case "zc07h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true 
							   && checkSceneLog("xc11_0") == true && checkSceneLog("zc07h") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// Open only in chapter 5: at chapter 4 or 6 it is false even with sSLG24
						// and zc07h logged.
						case "xc12_0":
							if( _userData.gameData.chapter == 5 && checkSceneLog("sSLG24") == true
							   && checkSceneLog("zc07h") == true && checkSceneLog("xc12_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// xc13_0 needs sSLG29, xv04_2 and s0503_2 in chapters 6–7 and closes once
						// sSLG33 is logged. xc14_0 then needs sSLG33 itself, chapter 7 and love of
						// at least 7, and closes on s0704_3 or s0705_0.
						case "xc13_0":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG29") == true && checkSceneLog("xv04_2") == true 
							   && checkSceneLog("sSLG33") == false && checkSceneLog("s0503_2") == true
							   && checkSceneLog("xc12_0") == true && checkSceneLog("xc13_0") == false ) {
								return true;
							}
							break;
						case "xc14_0":
							if( _userData.gameData.chapter == 7 && checkSceneLog("sSLG33") == true
							   && heroineData.love >= 7 
							   && checkSceneLog("s0704_3") == false && checkSceneLog("s0705_0") == false
							   && checkSceneLog("xc13_0") == true && checkSceneLog("xc14_0") == false ) {
								return true;
							}

							break;

						// zc08h is refused while xv04_0 or sSLG26 is logged. xv04_0 in turn
						// refuses once zc08h, xc51_0 or xc52_0 is logged, so these lines exclude
						// each other in whichever order they are reached.
						case "zc08h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") == true && checkSceneLog("sSLG14") == true 
							   && checkSceneLog("sSLG26") == false && heroineData.love <= 5 && checkSceneLog("xv04_0") == false 
							   && checkSceneLog("xc11_0") == false && checkSceneLog("zc07h") == false && checkSceneLog("xc07_0") == true && checkSceneLog("zc08h") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;

						// xc51_0 continues from zc08h under the same sSLG26 and xv04_0 exclusions.
						// xc52_0 also needs xv03_1 and xr02_3. xc53_0 and zc10h follow with
						// chapter 4–5 limits only.
						case "xc51_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true 
							   && checkSceneLog("sSLG26") == false 
							   && checkSceneLog("xv04_0") == false && checkSceneLog("zc08h") == true && checkSceneLog("xc51_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}

							break;
						case "xc52_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true 
							   && checkSceneLog("xv03_1") == true 
							   && checkSceneLog("xv04_0") == false && checkSceneLog("xr02_3") == true && checkSceneLog("xc51_0") == true && checkSceneLog("xc52_0") == false && ( checkSceneLog("s0404_3") == false || checkSceneLog("s0501_2") == true ) ) {
								return true;
							}
							break;
						case "xc53_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("xc52_0") == true && checkSceneLog("xc53_0") == false ) {
								return true;
							}
							break;
						case "zc10h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG23") == true && checkSceneLog("xc53_0") == true && checkSceneLog("zc10h") == false ) {
								return true;
							}
							break;
						
						// xc54_0 closes once sSLG28 is logged. zc15h and xc55_0 are chapter 7 only
						// and close once s0754_3 is logged. xc55_0 also needs s0754_1 and love of
						// at least 4.
						case "xc54_0":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG23") == true && checkSceneLog("sSLG28") == false
							   && checkSceneLog("zc10h") == true && checkSceneLog("xc54_0") == false ) {
								return true;
							}
							break;
						case "zc15h":
							if( _userData.gameData.chapter == 7 && checkSceneLog("sSLG30") == true && checkSceneLog("s0754_3") == false 
							   && checkSceneLog("xc54_0") == true && checkSceneLog("zc15h") == false ) {
								return true;
							}
							break;
						case "xc55_0":
							if( _userData.gameData.chapter == 7 && checkSceneLog("sSLG37") == true
							   && heroineData.love >= 4 && checkSceneLog("s0754_1") == true && checkSceneLog("s0754_3") == false 
							   && checkSceneLog("zc15h") == true && checkSceneLog("xc55_0") == false ) {
								return true;
							}
							break;






						// zc11h and zw02h both need s0603_9 and split on s0603_9s: zc11h needs it
						// unlogged, zw02h needs it logged. Each also refuses once the other is
						// logged.
						case "zc11h":
							if( checkSceneLog("s0603_9") && checkSceneLog("zw02h") == false && checkSceneLog("zc11h") == false && checkSceneLog("s0603_9s") == false ) {
								return true;
							}
							break;
						
						
						
						// The xd chain opens in chapters 3–5 with xd01_0 on sSLG10. Each following
						// id needs the previous one and a specific sSLG id. zd04h also needs
						// xv11_0, the same extra prerequisite as ze04h in the xe chain.
						case "xd01_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG10") == true && checkSceneLog("xd01_0") == false ) {
								
								return true;
							}
							break;
						case "zd04h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("xv11_0") == true && checkSceneLog("xd01_0") == true && checkSceneLog("zd04h") == false ) {

								return true;
							}
							break;
						case "xd02_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG11") == true && checkSceneLog("zd04h") == true && checkSceneLog("xd02_0") == false ) {
								
								return true;
							}
							break;
						case "zi02h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG12") == true && checkSceneLog("xd02_0") == true && checkSceneLog("zi02h") == false ) {
								
								return true;
							}
							break;
						case "xd03_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG13") == true && checkSceneLog("zi02h") == true && checkSceneLog("xd03_0") == false ) {
								
								return true;
							}
							break;
						case "xd04_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG14") == true && checkSceneLog("xd03_0") == true && checkSceneLog("xd04_0") == false ) {
								
								return true;
							}
							break;
						// xd05_0 and zd06h narrow the window to chapters 4–5, and from xd06_0 the
						// window moves to 4–6 with sSLG20 to sSLG22 as the gates.
						case "xd05_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG15") == true && checkSceneLog("xd04_0") == true && checkSceneLog("xd05_0") == false ) {
								
								return true;
							}
							break;
						case "zd06h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG15") == true && checkSceneLog("xd05_0") == true && checkSceneLog("zd06h") == false ) {
								
								return true;
							}
							break;
						case "xd06_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG20") == true && checkSceneLog("zd06h") == true && checkSceneLog("xd06_0") == false ) {
								
								return true;
							}
							break;
						case "zd08h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG21") == true && checkSceneLog("xd06_0") == true && checkSceneLog("zd08h") == false ) {
								
								return true;
							}
							break;
						case "xd07_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG22") == true && checkSceneLog("zd08h") == true && checkSceneLog("xd07_0") == false ) {
								
								return true;
							}
							break;
						// zd13h and xd52_0 are open only in chapters 5–6 while sSLG24 is logged
						// and sSLG28 is not. The later xd53_0, zd11h and zi03h move to chapters
						// 6–7 and close on s0754_3.
						case "zd13h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("sSLG28") == false
							   && checkSceneLog("xd11_0") == true && checkSceneLog("zd13h") == false ) {
								
								return true;
							}
							break;
						case "xd52_0":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("sSLG28") == false
							   && checkSceneLog("xd51_0") == true && checkSceneLog("xd52_0") == false ) {
								
								return true;
							}
							break;
						case "zd10h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG25") == true 
							   && checkSceneLog("xd52_0") == true && checkSceneLog("zd10h") == false ) {
								
								return true;
							}
							break;
						case "xd53_0":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG25") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("zd10h") == true && checkSceneLog("xd53_0") == false ) {
								
								return true;
							}
							break;
						case "zd11h":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG27") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("xd53_0") == true && checkSceneLog("zd11h") == false ) {
								
								return true;
							}
							break;
						case "zi03h":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG28") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("zd11h") == true && checkSceneLog("zi03h") == false ) {
								
								return true;
							}
							break;



						// The xe chain mirrors the xd chain's chapter windows. It opens with
						// xe01_0, which needs both sSLG15 and s0305_2, and its later steps are
						// gated by sSLG06 to sSLG10 and then sSLG20 to sSLG22.
						case "xe01_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG15") == true && checkSceneLog("s0305_2") == true && checkSceneLog("xe01_0") == false ) {
								
								return true;
							}
							break;
						case "ze04h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("xv11_0") == true && checkSceneLog("xe01_0") == true && checkSceneLog("ze04h") == false ) {
								
								return true;
							}
							break;
						case "xe02_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG06") == true && checkSceneLog("ze04h") == true && checkSceneLog("xe02_0") == false ) {
								
								return true;
							}
							break;
						case "zj01h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG07") == true && checkSceneLog("xe02_0") == true && checkSceneLog("zj01h") == false ) {
								
								return true;
							}
							break;
						case "xe03_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG08") == true && checkSceneLog("zj01h") == true && checkSceneLog("xe03_0") == false ) {
								
								return true;
							}
							break;
						case "ze05h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG09") == true && checkSceneLog("xe03_0") == true && checkSceneLog("ze05h") == false ) {
								
								return true;
							}
							break;
						case "xe04_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG09") == true && checkSceneLog("ze05h") == true && checkSceneLog("xe04_0") == false ) {
								
								return true;
							}
							break;
						case "ze06h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 
							   && checkSceneLog("sSLG10") == true && checkSceneLog("xe04_0") == true && checkSceneLog("ze06h") == false ) {
								
								return true;
							}
							break;
						case "xe05_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG20") == true && checkSceneLog("ze06h") == true && checkSceneLog("xe05_0") == false ) {
								
								return true;
							}
							break;
						case "zj02h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG20") == true && checkSceneLog("xe05_0") == true && checkSceneLog("zj02h") == false ) {
								
								return true;
							}
							break;
						case "xe06_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG21") == true && checkSceneLog("zj02h") == true && checkSceneLog("xe06_0") == false ) {
								
								return true;
							}
							break;
						case "ze08h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG21") == true && checkSceneLog("xe06_0") == true && checkSceneLog("ze08h") == false ) {
								
								return true;
							}
							break;
						case "xe07_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 
							   && checkSceneLog("sSLG22") == true && checkSceneLog("ze08h") == true && checkSceneLog("xe07_0") == false ) {
								
								return true;
							}
							break;
						// From ze13h on, the xe rules switch to chapters 5–6 and then 6–7, with
						// sSLG24 to sSLG28 as gates. The chapter 6–7 steps close once s0754_3 is
						// logged.
						case "ze13h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true
							   && checkSceneLog("xe11_0") == true && checkSceneLog("ze13h") == false ) {
								
								return true;
							}
							break;
						case "xe52_0":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("sSLG28") == false
							   && checkSceneLog("xe51_0") == true && checkSceneLog("xe52_0") == false ) {
								
								return true;
							}
							break;
						case "ze10h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG25") == true 
							   && checkSceneLog("xe52_0") == true && checkSceneLog("ze10h") == false ) {
								
								return true;
							}
							break;
						case "xe53_0":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG25") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("ze10h") == true && checkSceneLog("xe53_0") == false ) {
								
								return true;
							}
							break;
						case "ze11h":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG27") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("xe53_0") == true && checkSceneLog("ze11h") == false ) {
								
								return true;
							}
							break;
						case "zj03h":
							if( 6 <= _userData.gameData.chapter && _userData.gameData.chapter <= 7 && checkSceneLog("sSLG28") == true && checkSceneLog("s0754_3") == false
							   && checkSceneLog("ze11h") == true && checkSceneLog("zj03h") == false ) {
								
								return true;
							}
							break;



						// xf01_0 is one of the few rules open from chapter 1. zf02h is gated by
						// zb04h from outside the xf chain, so xf04_0 and later wait on that id as
						// well.
						case "xf01_0":
							if( 1 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG02") == true && checkSceneLog("xf01_0") == false ) {
								
								return true;
							}
							break;
						case "zf01h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") == true && checkSceneLog("xf01_0") == true && checkSceneLog("zf01h") == false ) {
								
								return true;
							}
							break;
						case "xf02_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG07") == true || checkSceneLog("sSLG12") == true ) && checkSceneLog("zf01h") == true && checkSceneLog("xf02_0") == false ) {
								
								return true;
							}
							break;
						case "zf02h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && ( checkSceneLog("sSLG09") == true || checkSceneLog("sSLG14") == true ) && checkSceneLog("zb04h") == true && checkSceneLog("zf02h") == false ) {
								
								return true;
							}
							break;
						case "xf04_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG06") == true && checkSceneLog("sSLG11") == true && checkSceneLog("zf02h") == true && checkSceneLog("xf04_0") == false ) {
								
								return true;
							}
							break;
						case "zf03h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG08") == true && checkSceneLog("sSLG13") == true && checkSceneLog("xf04_0") == true && checkSceneLog("zf03h") == false ) {
								
								return true;
							}
							break;
						case "xf05_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true && checkSceneLog("zf03h") == true && checkSceneLog("xf05_0") == false ) {
								
								return true;
							}
							break;
						case "xf06_0":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("xf05_0") == true && checkSceneLog("xf06_0") == false ) {
								
								return true;
							}
							break;

						// zg01h needs xg01_0, and xg06_0 needs xg05_0. From zg03h on, both ids of
						// each sSLG pair must be logged instead of either one.
						case "zg01h":
							if( 1 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG02") == true && checkSceneLog("xg01_0") == true && checkSceneLog("zg01h") == false ) {
								
								return true;
							}
							break;
						case "xg02_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG06") == true || checkSceneLog("sSLG11") == true ) && checkSceneLog("zg01h") == true && checkSceneLog("xg02_0") == false ) {
								
								return true;
							}
							break;
						case "zg02h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG08") == true || checkSceneLog("sSLG13") == true ) && checkSceneLog("xg02_0") == true && checkSceneLog("zg02h") == false ) {
								
								return true;
							}
							break;
						case "xg03_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG10") == true || checkSceneLog("sSLG15") == true ) && checkSceneLog("zg02h") == true && checkSceneLog("xg03_0") == false ) {
								
								return true;
							}
							break;
						case "zg03h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG07") == true && checkSceneLog("sSLG12") == true && checkSceneLog("xg03_0") == true && checkSceneLog("zg03h") == false ) {
								
								return true;
							}
							break;
						case "xg04_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG09") == true && checkSceneLog("sSLG14") == true && checkSceneLog("zg03h") == true && checkSceneLog("xg04_0") == false ) {
								
								return true;
							}
							break;

						case "xg06_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true && checkSceneLog("xg05_0") == true && checkSceneLog("xg06_0") == false ) {
								
								return true;
							}
							break;

						// zg05h needs xv04_2 along with sSLG24 in chapters 5–6. xg07_0 has no
						// chapter test at all: it is gated by love of at least 5, xv04_2 and the
						// window from s0704_2 to s0704_3 or s0705_0.
						case "zg05h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("xg06_0") == true && checkSceneLog("zg05h") == false && checkSceneLog("xv04_2") == true) {
								
								return true;
							}
							break;
						case "xg07_0":
							if( heroineData.love >= 5 && checkSceneLog("xv04_2") == true 
							   && checkSceneLog("s0704_2") == true && checkSceneLog("s0704_3") == false && checkSceneLog("s0705_0") == false
							   && checkSceneLog("zg05h") == true && checkSceneLog("xg07_0") == false ) {
								
								return true;
							}
							break;

						// xh02_0 starts from zh01h. xh04_0 additionally needs zc05h from the xc
						// chain, so the xh chain stalls there until the xc chain has passed zc05h.
						case "xh02_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") == true && checkSceneLog("zh01h") == true && checkSceneLog("xh02_0") == false ) {
								
								return true;
							}
							break;

						case "zh02h":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG07") == true || checkSceneLog("sSLG12") == true ) && checkSceneLog("xh02_0") == true && checkSceneLog("zh02h") == false ) {
								
								return true;
							}
							break;
						case "xh03_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG09") == true || checkSceneLog("sSLG14") == true ) && checkSceneLog("zh02h") == true && checkSceneLog("xh03_0") == false ) {
								
								return true;
							}
							break;
						case "xh04_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG06") == true && checkSceneLog("sSLG11") == true && checkSceneLog("zc05h") == true && checkSceneLog("xh03_0") == true && checkSceneLog("xh04_0") == false ) {
								
								return true;
							}
							break;

						case "zh03h":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG08") == true && checkSceneLog("sSLG13") == true && checkSceneLog("xh04_0") == true && checkSceneLog("zh03h") == false ) {
								
								return true;
							}
							break;
						case "xh05_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("sSLG10") == true && checkSceneLog("sSLG15") == true && checkSceneLog("zh03h") == true && checkSceneLog("xh05_0") == false ) {
								
								return true;
							}
							break;
						case "xh06_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG20") == true && checkSceneLog("xh05_0") == true && checkSceneLog("xh06_0") == false ) {
								
								return true;
							}
							break;
						case "zh04h":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG24") == true && checkSceneLog("sSLG28") == false && checkSceneLog("xh06_0") == true && checkSceneLog("zh04h") == false ) {
								
								return true;
							}
							break;
						// Same gate as xg07_0 without the xv04_2 requirement: love of at least 5
						// and the window opened by s0704_2 and closed by s0704_3 or s0705_0.
						case "xh07_0":
							if( heroineData.love >= 5 
							   && checkSceneLog("s0704_2") == true && checkSceneLog("s0704_3") == false && checkSceneLog("s0705_0") == false
							   && checkSceneLog("zh04h") == true && checkSceneLog("xh07_0") == false ) {
								
								return true;
							}
							break;

						// xl01_0 to xl05_0 step forward through sSLG05 to sSLG09/14 in chapters
						// 2–4. xl06_0 also refuses once xl07_0 is logged. xl07_0 has no chapter
						// test and needs s0205_1, s0305_2 and xr03_1.
						case "xl01_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG05") == true && checkSceneLog("xl01_0") == false ) {
								
								return true;
							}
							break;
						case "xl02_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG06") == true || checkSceneLog("sSLG11") == true ) && checkSceneLog("xl01_0") == true && checkSceneLog("xl02_0") == false ) {
								
								return true;
							}
							break;
						case "xl03_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG07") == true || checkSceneLog("sSLG12") == true ) && checkSceneLog("xl02_0") == true && checkSceneLog("xl03_0") == false ) {
								
								return true;
							}
							break;
						case "xl04_0":
							if( 2 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG08") == true || checkSceneLog("sSLG13") == true ) && checkSceneLog("xl03_0") == true && checkSceneLog("xl04_0") == false ) {
								
								return true;
							}
							break;
						case "xl05_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG09") == true || checkSceneLog("sSLG14") == true ) && checkSceneLog("xl04_0") == true && checkSceneLog("xl05_0") == false ) {
								
								return true;
							}
							break;
						case "xl06_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && ( checkSceneLog("sSLG10") == true || checkSceneLog("sSLG15") == true ) && checkSceneLog("xl05_0") == true && checkSceneLog("xl06_0") == false && checkSceneLog("xl07_0") == false ) {
								
								return true;
							}
							break;
						case "xl07_0":
							if( checkSceneLog("s0205_1") == true && checkSceneLog("s0305_2") && checkSceneLog("xr03_1") == true && checkSceneLog("xl06_0") == true && checkSceneLog("xl07_0") == false ) {
								
								return true;
							}
							break;
						// xl08_0 is open only in chapter 6 with sSLG28 logged, so it must be read
						// during that chapter.
						case "xl08_0":
							if( _userData.gameData.chapter == 6 && checkSceneLog("sSLG28") == true && checkSceneLog("xl07_0") == true && checkSceneLog("xl08_0") == false ) {
								
								return true;
							}
							break;
						// xl09_0 needs chapter 7, love of at least 5 and xl08_0, plus either of
						// two windows. The first is s0704_2 and sSLG33 logged with s0704_3 and
						// s0705_0 not; the second is s0754_1 and sSLG37 logged with s0754_3 not.
						// One window is enough.
						case "xl09_0":
							if( _userData.gameData.chapter == 7 && heroineData.love >= 5 && checkSceneLog("xl08_0") == true && checkSceneLog("xl09_0") == false 
							   && ( ( checkSceneLog("s0704_2") == true && checkSceneLog("s0704_3") == false && checkSceneLog("s0705_0") == false && checkSceneLog("sSLG33") == true ) 
							       || ( checkSceneLog("s0754_1") == true && checkSceneLog("s0754_3") == false && checkSceneLog("sSLG37") == true ) ) 
							   ) {
								return true;
							}
							break;

						// The range 4 <= chapter <= 4 admits chapter 4 only. xr01_0 opens after
						// xv01_0 and closes once xr02_0 is logged.
						case "xr01_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("xr02_0") == false && checkSceneLog("xv01_0") == true ) {
								return true;
							}
							break;
						case "xr02_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("xr01_0") && checkSceneLog("xr02_0") == false ) {
								return true;
							}
							break;
						case "xr03_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("xr02_3") && checkSceneLog("xr03_0") == false ) {
								return true;
							}
							break;
						case "zr02h":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("sSLG20") == true && checkSceneLog("sSLG22") == false && checkSceneLog("xc51") == false && checkSceneLog("zr01h") == true && checkSceneLog("zr02h") == false) {
								return true;
							}
							break;
						// xr04_0 and xr11_0 refuse each other once either is logged. xr05_0 then
						// follows xr04_0 with love of at least 3 inside the s0704_2 window, so
						// love 2 keeps it closed.
						case "xr04_0":
							if( _userData.gameData.chapter == 7 && checkSceneLog("s0702_0") == true && checkSceneLog("s0703_0") == false && checkSceneLog("xr04_0") == false && checkSceneLog("xr11_0") == false ) {
								return true;
							}

							break;
						case "xr05_0":
							if( _userData.gameData.chapter == 7 && heroineData.love >= 3 
							   && checkSceneLog("s0704_2") == true && checkSceneLog("s0704_3") == false && checkSceneLog("s0705_0") == false && checkSceneLog("xr04_0") == true && checkSceneLog("xr05_0") == false ) {
								return true;
							}
							break;
						// Besides xr04_0, xr11_0 is closed by s0503_0 and by xv04_0. It needs
						// s0404_4, xr03_0 and zc09h.
						case "xr11_0":
							if( checkSceneLog("s0404_4") == true && checkSceneLog("xr03_0") == true 
							   && checkSceneLog("s0503_0") == false && checkSceneLog("xr11_0") == false && checkSceneLog("xr04_0") == false
							   && checkSceneLog("zc09h") == true && checkSceneLog("xv04_0") == false ) {
								return true;
							}
							break;

						// xv01_0 and xv02_0 are open in chapters 3–4, and xv03_0 in chapters 4–5
						// with xg06_0 also required. xv04_0 has no chapter test and closes once
						// s0501_0, zc08h, xc51_0 or xc52_0 is logged.
						case "xv01_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("xv01_0") == false ) {
								return true;
							}
							break;
						case "xv02_0":
							if( 3 <= _userData.gameData.chapter && _userData.gameData.chapter <= 4 && checkSceneLog("xv01_0") == true && checkSceneLog("xv02_0") == false ) {
								return true;
							}
							break;
						case "xv03_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 5 && checkSceneLog("xv02_0") == true && checkSceneLog("xv03_0") == false && checkSceneLog("xg06_0") == true) {
								return true;
							}
							break;
						case "xv04_0":
							if( checkSceneLog("xv03_1") == true && checkSceneLog("s0104_0") == true && checkSceneLog("s0501_0") == false && checkSceneLog("xv04_0") == false
							   && checkSceneLog("zc08h") == false && checkSceneLog("xc51_0") == false && checkSceneLog("xc52_0") == false) {
								return true;
							}
							break;
						// Opens when either s0205_1 or s0305_2 is logged. zd04h and ze04h both
						// require xv11_0.
						case "xv11_0":
							if( ( checkSceneLog("s0205_1") == true || checkSceneLog("s0305_2") == true ) && checkSceneLog("xv11_0") == false ) {
								return true;
							}
							break;








						// The joinedAdv tests read fixed indices of UserDataSet.Save.heroineData,
						// not the heroine found from display. xw01_0 needs s0205_1 without
						// s0305_2, xw02_0 the reverse, and xw03_0 both plus either of them.
						case "xw01_0":
							if( checkSceneLog("s0205_1") == true && checkSceneLog("s0305_2") == false && checkSceneLog("xd01_0") == true && UserDataSet.Save.heroineData[ 2 ].joinedAdv == true &&
							   UserDataSet.Save.heroineData[ 3 ].joinedAdv == true && checkSceneLog("xw01_0") == false ) {
								return true;
							}
							break;
						case "xw02_0":
							if( checkSceneLog("s0205_1") == false && checkSceneLog("s0305_2") == true && checkSceneLog("xc03_0") == true && checkSceneLog("xe01_0") == true && UserDataSet.Save.heroineData[ 2 ].joinedAdv == true &&
							   UserDataSet.Save.heroineData[ 4 ].joinedAdv == true && checkSceneLog("xw02_0") == false ) {
								return true;
							}
							break;
						case "xw03_0":
							if( checkSceneLog("s0205_1") == true && checkSceneLog("s0305_2") == true && ( checkSceneLog("xw01_0") == true || checkSceneLog("xw02_0") == true ) &&
							   UserDataSet.Save.heroineData[ 2 ].joinedAdv == true && UserDataSet.Save.heroineData[ 3 ].joinedAdv == true && UserDataSet.Save.heroineData[ 4 ].joinedAdv == true
							   && checkSceneLog("xw03_0") == false && checkSceneLog("s0404_3") == false ) {
								return true;
							}
							break;


						// xw10_0 needs index 34 joined and indices 36 and 38 not joined, while
						// xw11_0 needs all three joined. So the same roster can satisfy at most
						// one of the two.
						case "xw10_0":
							if( 5 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("sSLG28") == false 
							   && UserDataSet.Save.heroineData[ 34 ].joinedAdv == true && UserDataSet.Save.heroineData[ 36 ].joinedAdv == false
							   && UserDataSet.Save.heroineData[ 38 ].joinedAdv == false && checkSceneLog("xw10_0") == false ) {
								return true;
							}
							break;

						case "xw11_0":
							if( 4 <= _userData.gameData.chapter && _userData.gameData.chapter <= 6 && checkSceneLog("s0401_0") == true && checkSceneLog("s0602_0") == false 
							   && UserDataSet.Save.heroineData[ 34 ].joinedAdv == true &&
							   UserDataSet.Save.heroineData[ 36 ].joinedAdv == true &&
							   UserDataSet.Save.heroineData[ 38 ].joinedAdv == true && checkSceneLog("xw11_0") == false ) {
								return true;
							}
							break;

						// Needs s0603_9 and s0603_9s logged, the branch of the split opposite to
						// zc11h.
						case "zw02h":
							if( checkSceneLog("s0603_9") && checkSceneLog("zw02h") == false && checkSceneLog("zc11h") == false && checkSceneLog("s0603_9s") == true ) {
								return true;
							}
							break;
						
						// zw03h needs only s0603_9, independent of the zc11h/zw02h split.
						case "zw03h":
							if( checkSceneLog("s0603_9") && checkSceneLog("zw03h") == false) {
								return true;
							}
							break;









						// zb07h and the z cases after it each need a linked x id, if any, and
						// s0704_4, s0706_0 or s0755_2 as listed. Every one of them refuses once
						// sendf is logged.
						case "zb07h":
							
							if( checkSceneLog("s0706_0") && checkSceneLog("sendf") == false && checkSceneLog("zb07h") == false) {
								return true;
							}
							
							break;

						case "zc12h":
							if( checkSceneLog("xc55_0") && checkSceneLog("s0755_2") && checkSceneLog("zc12h") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;

						case "zc14h":
							if( checkSceneLog("xc14_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("zc14h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;

						case "zd07h":
							if( checkSceneLog("xd13_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("zd07h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;

						case "zd12h":
							if( checkSceneLog("xd54_0") && checkSceneLog("s0755_2") && checkSceneLog("zd12h") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;

						case "ze07h":
							if( checkSceneLog("xe13_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("ze07h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;
						case "ze12h":
							if( checkSceneLog("xe54_0") && checkSceneLog("s0755_2") && checkSceneLog("ze12h") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;

						case "zf04h":
							if( checkSceneLog("xf07_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("zf04h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;
						case "zg04h":
							if( checkSceneLog("xg07_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("zg04h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;
						case "zh05h":
							if( checkSceneLog("xh07_0") && ( checkSceneLog("s0704_4") || checkSceneLog("s0706_0") ) && checkSceneLog("zh05h") == false && checkSceneLog("sendf") == false) {
								return true;
							}
							break;
						// zl05h needs no linked x id. It opens on any of s0704_4, s0706_0 or
						// s0755_2 and is refused once xl08_0 is logged.
						case "zl05h":
							if( ( checkSceneLog("s0704_4") ||checkSceneLog("s0706_0") || checkSceneLog("s0755_2") ) && checkSceneLog("xl08_0") == false && checkSceneLog("zl05h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;
						// zr03h needs s0704_4 specifically, unlike the other z cases here that
						// also accept s0706_0, along with xr05_0.
						case "zr03h":
							if( checkSceneLog("s0704_4") && checkSceneLog("xr05_0") && checkSceneLog("zr03h") == false && checkSceneLog("sendf") == false) {
								return true;
							}

							break;

						// A "u" or "t" display with no case here is accepted once the heroine,
						// openScenario and preScenario tests above have passed.
						default:
							return true;
						}
					}
				}
			}
			else if( advType == "o" ) {
				//エイリアス
				switch ( adv.display ) {
				// Only "osystem" has a rule in this switch. Every other "o" display, including
				// "oDebug" at debugLevel 0, falls through to the final false.
				case "osystem" :	// システムコール
					if (checkSceneLog ("sendroot") == false) { //root規定先への進入は不可
						return true;
					}
					break;
				}
			}
			// Every break from the switches above, and every type other than "s", "u", "t" or "o",
			// ends here.
			return false;

		}


		public int GetClear(string id)
		{
			return 0;
		}
		/// <summary>
		/// Forwards to the static RootManager.DefaultNodeEventClass.checkSceneLog. Every scene test
		/// in GetConditions goes through this method, so that method's view of the log decides
		/// every answer above. It is public, so other code can use it too.
		/// </summary>
		public bool checkSceneLog(string t) {
			return CoreSystem.RootManager.DefaultNodeEventClass.checkSceneLog(t);
		}
	}
}
