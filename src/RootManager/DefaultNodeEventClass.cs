/*
 * Handles the default node events that RootManager raises around story (ADV) scenes, and applies
 * the save-data effects of each scene that finishes. When an ADV node ends, OnNodePostEvent passes
 * its name to EndAdv, which switches on that exact name to add, remove or change party units, set
 * scenario and story flags, and then record the name through SetLastScenario. The tag hooks and
 * the check methods choose the next branch with SetSelectGoNode, SetGoNode or SetGoNodeGuid, using
 * recollection mode, route, chapter and the scene log that checkSceneLog reads. Unit changes go
 * through AddSlgUnit, AddSlgUnit2, RemoveSlgUnit and flagUnit, which write both UserDataSet.Save
 * and _userData and read the _Flg table, where the unitUnchanging entry stops several of these
 * changes. The autosave methods write fixed slots and do nothing while GameDatas.isLoaded is set.
 */
namespace CoreSystem.RootManager
{
    using ExtraScene;
    using CoreSystem.AdvSystem;
    using DataSet;
    using CoreSystem;

    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// State is inherited from RootManagerEvent: _userData, _savenode, _Flg, _tag and _return are
    /// read and written here but not declared here, so every method relies on the base having them
    /// ready before it runs.
    /// </summary>
    public class DefaultNodeEventClass : RootManagerEvent
    {
        public DefaultNodeEventClass()
        {
        }

        /// <summary>
        /// Publishes the current chapter and route under the keys nowChapter and route, then lets
        /// the base add its own entries. Dictionary.Add throws ArgumentException if either key is
        /// already in pam, so the caller must pass a dictionary without them. The values go in as
        /// boxed ints, which is the form ParameterGetter unboxes.
        /// </summary>
        public override void ParameterSetter(Dictionary<string, object> pam)
        {
            pam.Add("nowChapter", this._userData.gameData.chapter);
            pam.Add("route", this._userData.gameData.route);

            base.ParameterSetter(pam);
        }

        /// <summary>
        /// Reverse of ParameterSetter: each name/value pair is offered here, and nowChapter and
        /// route are written back into gameData. The (int) cast is an unboxing conversion, so value
        /// must be a boxed int; a boxed long or a string throws InvalidCastException. The base
        /// still receives every pair, these two included.
        /// </summary>
        public override void ParameterGetter(string name, object value)
        {
            if (name == "nowChapter")
            {
                this._userData.gameData.chapter = (int)value;
            }
            if (name == "route")
            {
                this._userData.gameData.route = (int)value;
            }
            base.ParameterGetter(name, value);
        }
        /// <summary>
        /// The init and pre hooks do no work and return -1, the same value OnNodePostEvent returns
        /// after its own work.
        /// </summary>
        public override int OnNodeInitEvent()
        {
            return -1;
        }

        public override int OnNodePreEvent()
        {
            return -1;
        }

        /// <summary>
        /// Runs when a node ends. Only ADV nodes act: an AdvName scene hands its node name to
        /// EndAdv, and a node whose scene type is none and whose name is exactly MissionClear runs
        /// MissionClear. Every path returns -1.
        /// </summary>
        public override int OnNodePostEvent()
        {
            CDebug.Logx(nameof(DefaultNodeEventClass) + "." + nameof(OnNodePostEvent));
            // The current node is dereferenced without a null check, so RootManager must have a
            // current node whenever this hook fires.
            var rmDataNode = RootManager.Instance.GetCurrentNode();
            if (rmDataNode.nodeModeType == NODEMODETYPE.ADV && rmDataNode.sceneType == SCENETYPE.AdvName)
            {
                EndAdv(rmDataNode.Name);
            }
            else if (rmDataNode.nodeModeType == NODEMODETYPE.ADV && rmDataNode.sceneType == SCENETYPE.none && rmDataNode.Name == "MissionClear")
            {
                MissionClear();
            }
            return -1;
        }

        /// <summary>
        /// A tag containing skipRMode; decides the result alone: 1 in recollection mode, 0
        /// otherwise. Without that tag the result comes from skipSLG when debug switch 22 is on,
        /// and is 0 when it is off.
        /// </summary>
        public override int OnTagEventPre()
        {

            if (IsTags(this._tag, "skipRMode;"))
            {
                if (!GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }

            Debug.Log("SLGをスキップ");
            // Debug switch 22 lets skipSLG move an SLG node to its win branch without playing it.
            if (GameDatas.debugSwitch[22])
            {
                return this.skipSLG();
            }

            return 0;
        }

        /// <summary>
        /// Checks run in a fixed order and the first jump wins: the missionReset; side effect, then
        /// the recollection-mode exits, then startJump;, then returnEnd;. A jump returns 1; with no
        /// jump the value already held in _return is passed through unchanged. Example: in
        /// recollection mode with ExtraMode.ALL, a tag holding both EoS; and startJump; goes to
        /// Special/rootnode, not to the mission node.
        /// </summary>
        public override int OnTagEventPost()
        {
            if (IsTags(this._tag, "missionReset;"))
            {
                // Not a jump: the map state is reset and the checks below still run, so this tag
                // can be combined with any of them.
                UserDataSet.Save.mapData.mapstate = UIMapState.first;
            }

            // ALL and H end on EoS;, ETC ends on EoE;. Any other ExtraMode, or a tag without its
            // marker, falls through to the normal jumps below even in recollection mode.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                if (ExtraControl.Extramode == ExtraMode.ALL)
                {
                    if (IsTags(this._tag, "EoS;"))
                    {
                        this.SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.H)
                {
                    if (IsTags(this._tag, "EoS;"))
                    {
                        this.SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
                else if (ExtraControl.Extramode == ExtraMode.ETC)
                {
                    if (IsTags(this._tag, "EoE;"))
                    {
                        this.SetGoNode("Special", "rootnode");
                        return 1;
                    }
                }
            }

            if (IsTags(this._tag, "startJump;"))
            {
                // missionData.display is taken as a node name and turned into a guid for the jump;
                // missionData is read without a null check, so a mission must be set when this tag
                // appears.
                this.SetGoNodeGuid(RootManager.GetNameToGuid(_userData.gameData.missionData.display));
                return 1;
            }

            if (IsTags(this._tag, "returnEnd;"))
            {
                this.SetGoNodeGuid(RootManager.GetNameToGuid("SubEnd"));
                return 1;
            }

            // _return keeps whatever was set before this hook; this method never writes it.
            return this._return;
        }

        public int OnBgmOverride()
        {
            return 0;
        }
        /// <summary>
        /// Marks the save node's over field with isRMode only in recollection mode; outside it the
        /// field keeps its previous value. Always returns 0, so callers cannot tell from the result
        /// whether the mark was made.
        /// </summary>
        public int ChkRMode()
        {
            Debug.Log(nameof(ChkRMode));
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                this._savenode.over = "isRMode";
            }
            return 0;
        }
        /// <summary>
        /// Marks over with SLGMode only when the tutorial flag is true; otherwise over is left as
        /// it was. Always returns 0.
        /// </summary>
        public int ChkSLG()
        {
            Debug.Log(nameof(ChkSLG));
            if (UserDataSet.Save.gameData.tutorial == true)
            {
                this._savenode.over = "SLGMode";
            }
            return 0;
        }
        /// <summary>
        /// Called from OnTagEventPre when debug switch 22 is on. On an ADV node whose scene type is
        /// SLG it picks the win branch of the next selector and returns 1; on any other node it
        /// selects nothing and returns 0.
        /// </summary>
        public int skipSLG()
        {
            CDebug.Logx(nameof(skipSLG));
            var rmDataNode = RootManager.Instance.GetCurrentNode();
            if (rmDataNode.nodeModeType == NODEMODETYPE.ADV && rmDataNode.sceneType == SCENETYPE.SLG)
            {
                this.SetSelectGoNode("win", "next");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Maps gameData.route to a branch of the next selector: 1 law, 2 chaos, 3 true, 4
        /// gameover. Other values, such as 0 or the 5 written by SetNormal and routechk2, select
        /// nothing. Recollection mode returns before any selection. The result is 0 on every path.
        /// </summary>
        public int ChkRoute()
        {
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return 0;
            }
            switch (this._userData.gameData.route)
            {
                case 1:
                    {
                        this.SetSelectGoNode("law", "next");
                    }
                    break;
                case 2:
                    {
                        this.SetSelectGoNode("chaos", "next");
                    }
                    break;
                case 3:
                    {
                        this.SetSelectGoNode("true", "next");
                    }
                    break;
                case 4:
                    {
                        this.SetSelectGoNode("gameover", "next");
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Route 4 makes a later ChkRoute pick the gameover branch; overflag slot 0 is set to
        /// gameover at the same time, replacing any earlier value in that slot.
        /// </summary>
        public void SetGameOver()
        {
            this._userData.gameData.route = 4;
            this._savenode.overflag[0] = "gameover";
        }

        /// <summary>
        /// Route 5 has no case in ChkRoute, and SetSaveName treats it like every route other than 1
        /// and 3 for chapters 7 and 8.
        /// </summary>
        public void SetNormal()
        {
            this._userData.gameData.route = 5;
        }

        /// <summary>
        /// Advances the chapter unless a load is in progress: 1 becomes 2, and every other value,
        /// including 0, 2 and 3, becomes 3. Example: chapter 1 gives 2, and a second call then
        /// gives 3; a third call leaves it at 3.
        /// </summary>
        public void SetChapter2or3()
        {
            if (GameDatas.isLoaded)
            {
                return;
            }
            if (_userData.gameData.chapter == 1)
            {
                _userData.gameData.chapter = 2;
            }
            else
            {
                _userData.gameData.chapter = 3;
            }
        }

        /// <summary>
        /// Applies the story effects of the ADV scene that just ended, keyed by exact node name;
        /// names with no case are only recorded. Recollection mode returns before anything, so
        /// replays change no units, flags or last-scenario records. Many cases take one of three
        /// shapes: a join (add the unit unless lockMode is set, queue a notice, set joinedAdv, make
        /// its scenario selectable), a departure (clear joinedAdv, remove the unit and its variants
        /// unless locked, clear selectable), or a form change (clear the base entry's joinedAdv,
        /// add a variant with AddSlgUnit2, set the form entry's joinedAdv and record it with
        /// flagUnit).
        /// </summary>
        public void EndAdv(string nodeName)
        {
            CDebug.Logx(nameof(DefaultNodeEventClass) + "." + nameof(EndAdv));
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return;
            }

            switch (nodeName)
            {
                // Only makes unit v's scenario selectable; no unit is added here.
                case "s0000":
                    SetScenarioSelectable("v", true);
                    break;
                // Joins three units at once without queueing any notice; SetPrologueLog performs
                // the same joins with notices. joinedAdv is set even when lockMode blocks the unit
                // add, so the story state moves on while the party stays as it is.
                case "s101_0":
                    _Flg["openIndeviScenario"] = true;
                    if (UserDataSet.Save.heroineData[11].lockMode == false)
                    {
                        AddSlgUnit("l");
                    }
                    UserDataSet.Save.heroineData[11].joinedAdv = true;
                    if (UserDataSet.Save.heroineData[0].lockMode == false)
                    {
                        AddSlgUnit("a");
                    }
                    UserDataSet.Save.heroineData[0].joinedAdv = true;
                    if (UserDataSet.Save.heroineData[12].lockMode == false)
                    {
                        AddSlgUnit("m");
                    }
                    this.SetScenarioSelectable("m", true);
                    UserDataSet.Save.heroineData[12].joinedAdv = true;
                    break;
                case "s106_0":
                    if (UserDataSet.Save.heroineData[22].lockMode == false)
                    {
                        AddSlgUnit("y1");
                        // The notice payload is one comma-separated string: message, display time
                        // (3 here), resource key for the image and sound effect path, shown in the
                        // cut2 style. SetQueueInfo builds the same layout with a computed time
                        // instead of a fixed 3.
                        InformationCutinControl.QueueInfo(0, "キュリアンが加入しました。,3,unitresource@bfs1051,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("y1", true);
                    UserDataSet.Save.heroineData[22].joinedAdv = true;
                    _Flg["openIndeviScenario"] = true;
                    this.SetScenarioSelectable("a", true);
                    break;
                case "s201_0":
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        AddSlgUnit("b");
                        InformationCutinControl.QueueInfo(0, "オルトリーファが加入しました。,3,unitresource@bfs1006,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    SetScenarioSelectable("b", true);
                    UserDataSet.Save.heroineData[1].joinedAdv = true;
                    break;
                // Departure: joinedAdv is cleared first whatever lockMode is, and the base id plus
                // its b1 and b2 variants are removed so that no form of this unit stays in the
                // party. The notice is skipped while unitUnchanging is on; this read of _Flg has
                // no ContainsKey guard, so the key must exist as a bool when a departure runs.
                case "s201_1":
                    UserDataSet.Save.heroineData[1].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        RemoveSlgUnit("b");
                        RemoveSlgUnit("b1");
                        RemoveSlgUnit("b2");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "オルトリーファが離脱しました。,3,unitresource@bfs1006,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("b", false);
                    break;
                case "s203_1":
                    if (UserDataSet.Save.heroineData[23].lockMode == false)
                    {
                        AddSlgUnit("y2");
                        InformationCutinControl.QueueInfo(0, "シャーロットが加入しました。,3,unitresource@bfs1052,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[23].joinedAdv = true;
                    break;
                // Same join as s201_0, so the unit removed by s201_1 returns and its scenario is
                // selectable again.
                case "s205_0":
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        AddSlgUnit("b");
                        InformationCutinControl.QueueInfo(0, "オルトリーファが加入しました。,3,unitresource@bfs1006,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    SetScenarioSelectable("b", true);
                    UserDataSet.Save.heroineData[1].joinedAdv = true;
                    break;
                // Joins f and also reopens b's scenario without adding or removing the b unit
                // itself.
                case "s205_2":
                    if (UserDataSet.Save.heroineData[5].lockMode == false)
                    {
                        AddSlgUnit("f");
                        InformationCutinControl.QueueInfo(0, "ギュルヴィが加入しました。,3,unitresource@bfs1019,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("f", true);
                    UserDataSet.Save.heroineData[5].joinedAdv = true;

                    this.SetScenarioSelectable("b", true);
                    break;

                case "s302_2":
                    if (UserDataSet.Save.heroineData[6].lockMode == false)
                    {
                        AddSlgUnit("g");
                        InformationCutinControl.QueueInfo(0, "ヒュンドラが加入しました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    SetScenarioSelectable("g", true);
                    UserDataSet.Save.heroineData[6].joinedAdv = true;
                    break;
                // Join and departure in one scene: c is added and made selectable first, then g
                // and g1 leave and g's scenario is closed.
                case "s303_1":
                    if (UserDataSet.Save.heroineData[2].lockMode == false)
                    {
                        AddSlgUnit("c");
                        InformationCutinControl.QueueInfo(0, "グンヒルドが加入しました。,3,unitresource@bfs1009,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("c", true);
                    UserDataSet.Save.heroineData[2].joinedAdv = true;

                    UserDataSet.Save.heroineData[6].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[6].lockMode == false)
                    {
                        RemoveSlgUnit("g");
                        RemoveSlgUnit("g1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "ヒュンドラが離脱しました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("g", false);
                    break;

                case "s303_2":
                    if (UserDataSet.Save.heroineData[17].lockMode == false)
                    {
                        AddSlgUnit("x0");
                        InformationCutinControl.QueueInfo(0, "ジライヤが加入しました。,3,unitresource@bfs1046,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[17].joinedAdv = true;
                    break;

                // Brings g back after the s303_1 departure, with the same lockMode rule as any
                // join.
                case "s305_0":
                    if (UserDataSet.Save.heroineData[6].lockMode == false)
                    {
                        AddSlgUnit("g");
                        InformationCutinControl.QueueInfo(0, "ヒュンドラが加入しました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("g", true);
                    UserDataSet.Save.heroineData[6].joinedAdv = true;
                    break;

                case "s401_0":
                    if (UserDataSet.Save.heroineData[3].lockMode == false)
                    {
                        AddSlgUnit("d");
                        InformationCutinControl.QueueInfo(0, "プラティエが加入しました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("d", true);
                    UserDataSet.Save.heroineData[3].joinedAdv = true;
                    break;
                // Departure of d with its two variants; s404_0 below is the matching return.
                case "s402_1":
                    UserDataSet.Save.heroineData[3].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[3].lockMode == false)
                    {
                        RemoveSlgUnit("d");
                        RemoveSlgUnit("d1");
                        RemoveSlgUnit("d2");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "プラティエが離脱しました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    SetScenarioSelectable("d", false);
                    break;
                case "s404_0":
                    if (UserDataSet.Save.heroineData[3].lockMode == false)
                    {
                        AddSlgUnit("d");
                        InformationCutinControl.QueueInfo(0, "プラティエが加入しました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("d", true);
                    UserDataSet.Save.heroineData[3].joinedAdv = true;

                    break;
                case "s405_0":
                    if (UserDataSet.Save.heroineData[8].lockMode == false)
                    {
                        AddSlgUnit("i");
                        InformationCutinControl.QueueInfo(0, "スズリが加入しました。,3,unitresource@bfs1030,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("i", true);
                    UserDataSet.Save.heroineData[8].joinedAdv = true;

                    break;
                case "s502_0":
                    if (UserDataSet.Save.heroineData[10].lockMode == false)
                    {
                        AddSlgUnit("k");
                        InformationCutinControl.QueueInfo(0, "ブリーデが加入しました。,3,unitresource@bfs1038,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("k", true);
                    UserDataSet.Save.heroineData[10].joinedAdv = true;

                    break;
                case "s504_2":
                    UserDataSet.Save.heroineData[10].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[10].lockMode == false)
                    {
                        RemoveSlgUnit("k");
                        RemoveSlgUnit("k1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "ブリーデが離脱しました。,3,unitresource@bfs1038,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("k", false);
                    break;

                // Cases that only write openIndeviScenario change no units; the same flag is also
                // cleared by rootclose.
                case "s505_0":
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s506_0":
                    UserDataSet.Save.heroineData[8].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[8].lockMode == false)
                    {
                        RemoveSlgUnit("i");
                        RemoveSlgUnit("i1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "スズリが離脱しました。,3,unitresource@bfs1030,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("i", false);
                    break;

                case "s506_2":
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        AddSlgUnit("h");
                        InformationCutinControl.QueueInfo(0, "アルティラが加入しました。,3,unitresource@bfs1027,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("h", true);
                    UserDataSet.Save.heroineData[7].joinedAdv = true;
                    break;

                case "s507_0":
                    UserDataSet.Save.heroineData[7].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        RemoveSlgUnit("h");
                        RemoveSlgUnit("h1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "アルティラが離脱しました。,3,unitresource@bfs1027,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("h", false);
                    _Flg["openIndeviScenario"] = true;
                    break;
                // Besides closing openIndeviScenario, writes end into overflag slot 0, replacing
                // whatever was stored there.
                case "s507_9ed":
                    _savenode.overflag[0] = "end";
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s610_0":
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s614_0":
                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        AddSlgUnit("e");
                        InformationCutinControl.QueueInfo(0, "オーディンが加入しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("e", true);
                    UserDataSet.Save.heroineData[4].joinedAdv = true;
                    if (UserDataSet.Save.heroineData[10].lockMode == false)
                    {
                        AddSlgUnit("k");
                        InformationCutinControl.QueueInfo(0, "ブリーデが加入しました。,3,unitresource@bfs1038,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("k", true);
                    UserDataSet.Save.heroineData[10].joinedAdv = true;
                    break;
                case "s617_1":
                    if (UserDataSet.Save.heroineData[8].lockMode == false)
                    {
                        AddSlgUnit("i");
                        InformationCutinControl.QueueInfo(0, "スズリが加入しました。,3,unitresource@bfs1030,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("i", true);
                    UserDataSet.Save.heroineData[8].joinedAdv = true;

                    break;
                case "s618_0":
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        AddSlgUnit("h");
                        InformationCutinControl.QueueInfo(0, "アルティラが加入しました。,3,unitresource@bfs1027,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("h", true);
                    UserDataSet.Save.heroineData[7].joinedAdv = true;
                    break;

                case "s650_0":
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s652_1":
                    UserDataSet.Save.heroineData[12].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[12].lockMode == false)
                    {
                        RemoveSlgUnit("m");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "ダインが離脱しました。,3,unitresource@bfs1040,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("m", false);
                    break;
                case "s654_1":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s701_0":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s703_1":
                    if (UserDataSet.Save.heroineData[19].lockMode == false)
                    {
                        AddSlgUnit("x2");
                        InformationCutinControl.QueueInfo(0, "骸仙が加入しました。,3,unitresource@bfs1048,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("x2", true);
                    UserDataSet.Save.heroineData[19].joinedAdv = true;
                    break;
                case "s751_0":
                    _Flg["openIndeviScenario"] = false;
                    break;
                case "s751_2":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s752_1":
                    if (UserDataSet.Save.heroineData[9].lockMode == false)
                    {
                        AddSlgUnit("j");
                        InformationCutinControl.QueueInfo(0, "ウートガルザが加入しました。,3,unitresource@bfs1033,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("j", true);
                    UserDataSet.Save.heroineData[9].joinedAdv = true;
                    break;
                case "s753_2":
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        AddSlgUnit("h");
                        InformationCutinControl.QueueInfo(0, "アルティラが加入しました。,3,unitresource@bfs1027,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("h", true);
                    UserDataSet.Save.heroineData[7].joinedAdv = true;
                    break;

                case "s755_0":
                    _Flg["openIndeviScenario"] = false;
                    break;

                case "s802_3":
                    _Flg["openIndeviScenario"] = false;
                    break;
                // A form change made with AddSlgUnit instead of AddSlgUnit2, so unitUnchanging and
                // the type-4 rule there can stop the j1 add while the joinedAdv changes and
                // flagUnit(9, 1) still apply.
                case "s803_3":
                    UserDataSet.Save.heroineData[9].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[9].lockMode == false)
                    {
                        AddSlgUnit("j1");
                        InformationCutinControl.QueueInfo(0, "ウートガルザの状態が変化しました。,3,unitresource@bfs1035,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[47].joinedAdv = true;
                    this.flagUnit(9, 1);
                    _Flg["openIndeviScenario"] = true;
                    break;

                case "s852_0":
                    _Flg["openIndeviScenario"] = true;
                    break;
                case "s857_0":
                    _Flg["openIndeviScenario"] = false;
                    break;

                // Two node names share one body through case fall-through.
                case "s806_0ed":
                case "s859_0ed":
                    _Flg["openIndeviScenario"] = false;
                    break;
                // Removes every listed form of h and of e, each behind its own lockMode check, and
                // closes both scenarios; the notices again depend on unitUnchanging being off.
                case "ua13_0":
                    UserDataSet.Save.heroineData[44].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        RemoveSlgUnit("h");
                        RemoveSlgUnit("h1");
                        RemoveSlgUnit("h2");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "アルティラが離脱しました。,3,unitresource@bfs1029,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("h", false);

                    UserDataSet.Save.heroineData[4].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        RemoveSlgUnit("e");
                        RemoveSlgUnit("e1");
                        RemoveSlgUnit("e2");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "オーディンが離脱しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("e", false);
                    break;
                // Counterpart of ua13_0: h returns directly in its h2 form, recorded as form 2,
                // and e returns as e. Both adds use AddSlgUnit2, so unitUnchanging does not stop
                // them.
                case "ua13_1":
                    UserDataSet.Save.heroineData[7].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[7].lockMode == false)
                    {
                        this.AddSlgUnit2("h2");
                        InformationCutinControl.QueueInfo(0, "アルティラが加入しました。,3,unitresource@bfs1029,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[44].joinedAdv = true;
                    this.flagUnit(7, 2);

                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        this.AddSlgUnit2("e");
                        InformationCutinControl.QueueInfo(0, "オーディンが加入しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("e", true);
                    UserDataSet.Save.heroineData[4].joinedAdv = true;
                    break;
                // Guarded by the base entry's joinedAdv: the first run clears it, so running this
                // node again changes nothing. Entry 30 set here is what routechk3 reads to choose
                // the chaos route and what the send case turns into flagUnit(0, 2).
                case "ua52_1":
                    if (UserDataSet.Save.heroineData[0].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[0].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[0].lockMode == false)
                        {
                            this.AddSlgUnit2("a2");
                            InformationCutinControl.QueueInfo(0, "リーンフォルテの状態が変化しました。,3,unitresource@bfs1005,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[30].joinedAdv = true;
                        this.flagUnit(0, 2);
                    }
                    break;
                case "ub54_1":
                    if (UserDataSet.Save.heroineData[1].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[1].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[1].lockMode == false)
                        {
                            this.AddSlgUnit2("b2");
                            InformationCutinControl.QueueInfo(0, "オルトリーファの状態が変化しました。,3,unitresource@bfs1008,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[32].joinedAdv = true;
                        this.flagUnit(1, 2);
                    }
                    break;
                case "uc54_1":
                    if (UserDataSet.Save.heroineData[2].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[2].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[2].lockMode == false)
                        {
                            this.AddSlgUnit2("c2");
                            InformationCutinControl.QueueInfo(0, "グンヒルドの状態が変化しました。,3,unitresource@bfs1011,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[34].joinedAdv = true;
                        this.flagUnit(2, 2);
                    }
                    break;
                case "ud54_1":
                    if (UserDataSet.Save.heroineData[3].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[3].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[3].lockMode == false)
                        {
                            this.AddSlgUnit2("d2");
                            InformationCutinControl.QueueInfo(0, "プラティエの状態が変化しました。,3,unitresource@bfs1014,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[36].joinedAdv = true;
                        this.flagUnit(3, 2);
                    }
                    break;
                // A plain join with notice; entry 25 and y4 are reused later by other joins and
                // departures.
                case "ue51_0h":
                    if (UserDataSet.Save.heroineData[25].lockMode == false)
                    {
                        AddSlgUnit("y4");
                        InformationCutinControl.QueueInfo(0, "ミストが加入しました。,3,unitresource@bfs1054,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("y4", true);
                    UserDataSet.Save.heroineData[25].joinedAdv = true;
                    break;
                // Unlike the guarded form changes around it, this one runs even when entry 4 is
                // not joined.
                case "ue55_1":
                    UserDataSet.Save.heroineData[4].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        this.AddSlgUnit2("e2");
                        InformationCutinControl.QueueInfo(0, "オーディンが加入しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[38].joinedAdv = true;
                    this.flagUnit(4, 2);
                    break;
                case "uf54_1":
                    if (UserDataSet.Save.heroineData[5].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[5].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[5].lockMode == false)
                        {
                            this.AddSlgUnit2("f2");
                            InformationCutinControl.QueueInfo(0, "ギュルヴィの状態が変化しました。,3,unitresource@bfs1021,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[39].joinedAdv = true;
                        this.flagUnit(5, 2);
                    }
                    break;
                case "ug54_1":
                    if (UserDataSet.Save.heroineData[6].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[6].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[6].lockMode == false)
                        {
                            this.AddSlgUnit2("g2");
                            InformationCutinControl.QueueInfo(0, "ヒュンドラの状態が変化しました。,3,unitresource@bfs1026,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[42].joinedAdv = true;
                        this.flagUnit(6, 2);
                    }
                    break;
                case "uh54_1":
                    if (UserDataSet.Save.heroineData[7].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[7].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[7].lockMode == false)
                        {
                            this.AddSlgUnit2("h2");
                            InformationCutinControl.QueueInfo(0, "アルティラの状態が変化しました。,3,unitresource@bfs1029,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[44].joinedAdv = true;
                        this.flagUnit(7, 2);
                    }
                    break;
                case "uh55_0h":
                    if (UserDataSet.Save.heroineData[24].lockMode == false)
                    {
                        AddSlgUnit("y3");
                        InformationCutinControl.QueueInfo(0, "ディオネアが加入しました。,3,unitresource@bfs1053,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("y3", true);
                    UserDataSet.Save.heroineData[24].joinedAdv = true;
                    break;

                // storyLog and missionData.situation receive the same text key; missionData is
                // written without a null check, so a mission must be set. MissionClear later
                // copies situation into storyLog.
                case "s0201_0":
                    this.SetScenarioSelectable("l", true);
                    UserDataSet.Save.gameData.storyLog = "ui_story_s0201_0";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s0201_0";
                    break;
                // Adds y2 with no lockMode check, unlike most joins, so AddSlgUnit is always
                // called for it.
                case "s0202_2":
                    AddSlgUnit("y2");
                    InformationCutinControl.QueueInfo(0, "プリシラが加入しました。,3,unitresource@bfs1058,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("v", true);
                    UserDataSet.Save.heroineData[23].joinedAdv = true;
                    break;
                case "s0204_2":
                    if (UserDataSet.Save.heroineData[3].lockMode == false)
                    {
                        this.AddSlgUnit("d");
                        InformationCutinControl.QueueInfo(0,
                            "ミスタリアが加入しました。,3,unitresource@bfs1010"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    SetScenarioSelectable("d", true);
                    UserDataSet.Save.heroineData[3].joinedAdv = true;

                    if (UserDataSet.Save.heroineData[8].lockMode == false)
                    {
                        this.AddSlgUnit("i");
                        InformationCutinControl.QueueInfo(0,
                            "トゥリンが加入しました。,3,unitresource@bfs1024"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("i", true);
                    UserDataSet.Save.heroineData[8].joinedAdv = true;
                    break;
                case "s0205_1":
                    UserDataSet.Save.gameData.storyLog = "ui_story_s0205_1";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s0205_1";
                    break;
                case "s0301_0":
                    this.SetScenarioSelectable("l", false);
                    UserDataSet.Save.gameData.storyLog = "ui_story_s0301_0";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s0301_0";
                    break;
                case "s0302_2":
                    AddSlgUnit("y3");
                    InformationCutinControl.QueueInfo(0, "マァナが加入しました。,3,unitresource@bfs1059,effectaudio/ads01_comedy-sound_07", "cut2");
                    SetScenarioSelectable("v", true);
                    UserDataSet.Save.heroineData[24].joinedAdv = true;
                    break;
                case "s0305_2":
                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        this.AddSlgUnit("e");
                        InformationCutinControl.QueueInfo(0,
                            "ヒミカが加入しました。,3,unitresource@bfs1014"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("e", true);
                    UserDataSet.Save.heroineData[4].joinedAdv = true;

                    if (UserDataSet.Save.heroineData[9].lockMode == false)
                    {
                        this.AddSlgUnit("j");
                        InformationCutinControl.QueueInfo(0,
                            "イザヨイが加入しました。,3,unitresource@bfs1026"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("j", true);
                    UserDataSet.Save.heroineData[9].joinedAdv = true;
                    this.SetScenarioSelectable("l", true);
                    UserDataSet.Save.gameData.storyLog = "ui_story_s0305_2";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s0305_2";
                    break;
                case "s0402_2":
                    if (UserDataSet.Save.heroineData[11].lockMode == false)
                    {
                        AddSlgUnit("l");
                        InformationCutinControl.QueueInfo(0, "イーニアが加入しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("l", true);
                    UserDataSet.Save.heroineData[11].joinedAdv = true;
                    break;
                case "s0404_3":
                    UserDataSet.Save.heroineData[6].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[6].lockMode == false)
                    {
                        RemoveSlgUnit("g");
                        RemoveSlgUnit("g1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "ルーリエが離脱しました。,3,unitresource@bfs1020,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("g", false);
                    this.SetScenarioSelectable("b", false);
                    break;
                case "s0404_4":
                    if (UserDataSet.Save.heroineData[6].lockMode == false)
                    {
                        AddSlgUnit("g");
                        InformationCutinControl.QueueInfo(0, "ルーリエが加入しました。,3,unitresource@bfs1020,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("g", true);
                    UserDataSet.Save.heroineData[6].joinedAdv = true;
                    this.SetScenarioSelectable("b", true);
                    break;
                // Story text changes only on route 2; any other route leaves storyLog and
                // situation as they were.
                case "s0502_2":
                    if (this._userData.gameData.route == 2)
                    {
                        UserDataSet.Save.gameData.storyLog = "ui_story_s0503_9";
                        UserDataSet.Save.gameData.missionData.situation = "ui_story_s0503_9";
                    }
                    break;
                case "s0505_9":
                    UserDataSet.Save.gameData.storyLog = "ui_story_s9999";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s9999";
                    break;

                // Removes y4 with no lockMode check, but RemoveSlgUnit still refuses while
                // unitUnchanging is on.
                case "s0506_0":
                    UserDataSet.Save.heroineData[25].joinedAdv = false;
                    RemoveSlgUnit("y4");
                    if (!(bool)_Flg["unitUnchanging"])
                    {
                        InformationCutinControl.QueueInfo(0, "アラネアが離脱しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("y4", false);
                    break;
                case "s0601_0":
                    if (UserDataSet.Save.heroineData[10].lockMode == false)
                    {
                        this.AddSlgUnit2("k");
                        InformationCutinControl.QueueInfo(0,
                            "アルカーラが加入しました。,3,unitresource@bfs1028"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("k", true);
                    UserDataSet.Save.heroineData[10].joinedAdv = true;
                    break;
                // Story text is set only when form entries 34, 36 and 38 are all joined; these are
                // set by the form-2 changes of base entries 2, 3 and 4 elsewhere in this switch.
                case "s0603_9":
                    if (UserDataSet.Save.heroineData[34].joinedAdv && UserDataSet.Save.heroineData[36].joinedAdv && UserDataSet.Save.heroineData[38].joinedAdv)
                    {
                        UserDataSet.Save.gameData.storyLog = "ui_story_s0603_9";
                        UserDataSet.Save.gameData.missionData.situation = "ui_story_s0603_9";
                    }
                    break;
                case "sSLG30":
                    if (this._userData.gameData.route == 2)
                    {
                        UserDataSet.Save.gameData.storyLog = "ui_story_s0751_0";
                        UserDataSet.Save.gameData.missionData.situation = "ui_story_s0751_0";
                    }
                    break;
                case "s0604_2":
                    UserDataSet.Save.heroineData[1].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        RemoveSlgUnit("b");
                        RemoveSlgUnit("b1");
                        RemoveSlgUnit("b2");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "イシュタルが離脱しました。,3,unitresource@bfs1003,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("b", false);
                    break;
                case "s0604_7":
                    UserDataSet.Save.heroineData[0].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[0].lockMode == false)
                    {
                        this.AddSlgUnit2("a2");
                        InformationCutinControl.QueueInfo(0,
                            "レギウスの状態が変化しました。,3,unitresource@bfs1002"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[30].joinedAdv = true;
                    this.flagUnit(0, 2);
                    break;
                // Changes b to its form 2, joins y4, and calls RepairDivs last, after every swap
                // and add in this case has been made.
                case "s0604_9":
                    UserDataSet.Save.heroineData[1].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        this.AddSlgUnit2("b2");
                        InformationCutinControl.QueueInfo(0,
                            "イシュタルの状態が変化しました。,3,unitresource@bfs1005"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("b", true);
                    UserDataSet.Save.heroineData[32].joinedAdv = true;
                    this.flagUnit(1, 2);

                    this.AddSlgUnit2("y4");
                    InformationCutinControl.QueueInfo(0,
                                        "アラネアが加入しました。,3,unitresource@bfs1060"
                                        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[25].joinedAdv = true;
                    this.SetScenarioSelectable("y4", true);
                    FunctionSet.Instance.division.RepairDivs();
                    break;
                // Entry 0 changes to its form 1 (entry 29), and n1 and r join; only the r add sits
                // behind a lockMode check.
                case "s0702_0":
                    UserDataSet.Save.heroineData[0].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[0].lockMode == false)
                    {
                        this.AddSlgUnit2("a1");
                        InformationCutinControl.QueueInfo(0,
                            "レギウスの状態が変化しました。,3,unitresource@bfs1001"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    UserDataSet.Save.heroineData[29].joinedAdv = true;
                    flagUnit(0, 1);

                    this.AddSlgUnit2("n1");
                    InformationCutinControl.QueueInfo(0,
                                       "テリオンが加入しました。,3,unitresource@bfs1035"
                                       + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    this.SetScenarioSelectable("n", true);
                    UserDataSet.Save.heroineData[13].joinedAdv = true;

                    if (UserDataSet.Save.heroineData[15].lockMode == false)
                    {
                        this.AddSlgUnit2("r");
                        InformationCutinControl.QueueInfo(0,
                                           "エリシャが加入しました。,3,unitresource@bfs1040"
                                           + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("r", true);
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    break;
                case "s0703_2":
                    if (UserDataSet.Save.heroineData[1].lockMode == false)
                    {
                        this.AddSlgUnit2("b1");
                        InformationCutinControl.QueueInfo(0,
                            "イシュタルが加入しました。,3,unitresource@bfs1004"
                            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("b", true);
                    UserDataSet.Save.heroineData[31].joinedAdv = true;
                    flagUnit(1, 1);
                    break;
                // Two independent guarded form-2 changes, each applied only if its base entry is
                // still joined.
                case "s0751_0":
                    if (UserDataSet.Save.heroineData[3].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[3].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[3].lockMode == false)
                        {
                            this.AddSlgUnit2("d2");
                            InformationCutinControl.QueueInfo(0,
                                "ミスタリアの状態が変化しました。,3,unitresource@bfs1012"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[36].joinedAdv = true;
                        this.flagUnit(3, 2);
                    }
                    if (UserDataSet.Save.heroineData[4].joinedAdv)
                    {
                        UserDataSet.Save.heroineData[4].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[4].lockMode == false)
                        {
                            this.AddSlgUnit2("e2");
                            InformationCutinControl.QueueInfo(0,
                                "ヒミカの状態が変化しました。,3,unitresource@bfs1016"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[38].joinedAdv = true;
                        this.flagUnit(4, 2);
                    }
                    break;
                // The power-up notice always queues; the form change needs love of 8 or more.
                // Example: love 7 shows this first notice only and leaves the unit and joinedAdv
                // untouched.
                case "xc14_0":
                    InformationCutinControl.QueueInfo(0, "アーシェラが新たな力を手にしました。,3,unitresource@bfs1007,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[2].love >= 8)
                    {
                        UserDataSet.Save.heroineData[2].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[2].lockMode == false)
                        {
                            this.AddSlgUnit2("c1");
                            InformationCutinControl.QueueInfo(0,
                                "アーシェラの状態が変化しました。,3,unitresource@bfs1007"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[33].joinedAdv = true;
                        this.flagUnit(2, 1);
                    }
                    break;
                // Two units in one scene with different love thresholds: 8 for entry 3 and 6 for
                // entry 8, each checked on its own.
                case "xd13_0":
                    InformationCutinControl.QueueInfo(0, "ミスタリアが新たな力を手にしました。,3,unitresource@bfs1011,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[3].love >= 8)
                    {
                        UserDataSet.Save.heroineData[3].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[3].lockMode == false)
                        {
                            this.AddSlgUnit2("d1");
                            InformationCutinControl.QueueInfo(0,
                                "ミスタリアの状態が変化しました。,3,unitresource@bfs1011"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[35].joinedAdv = true;
                        this.flagUnit(3, 1);
                    }
                    InformationCutinControl.QueueInfo(0, "トゥリンが新たな力を手にしました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[8].love >= 6)
                    {
                        UserDataSet.Save.heroineData[8].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[8].lockMode == false)
                        {
                            this.AddSlgUnit2("i1");
                            InformationCutinControl.QueueInfo(0,
                                "トゥリンの状態が変化しました。,3,unitresource@bfs1024"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[42].joinedAdv = true;
                        this.flagUnit(8, 1);
                    }
                    break;
                case "xe13_0":
                    InformationCutinControl.QueueInfo(0, "ヒミカが新たな力を手にしました。,3,unitresource@bfs1015,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[4].love >= 8)
                    {
                        UserDataSet.Save.heroineData[4].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[4].lockMode == false)
                        {
                            this.AddSlgUnit2("e1");
                            InformationCutinControl.QueueInfo(0,
                                "ヒミカの状態が変化しました。,3,unitresource@bfs1015"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[37].joinedAdv = true;
                        this.flagUnit(4, 1);
                    }
                    InformationCutinControl.QueueInfo(0, "イザヨイが新たな力を手にしました。,3,unitresource@bfs1026,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[9].love >= 6)
                    {
                        UserDataSet.Save.heroineData[9].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[9].lockMode == false)
                        {
                            this.AddSlgUnit2("j1");
                            InformationCutinControl.QueueInfo(0,
                                "イザヨイの状態が変化しました。,3,unitresource@bfs1015"
                                + ",effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[43].joinedAdv = true;
                        this.flagUnit(9, 1);
                    }
                    break;
                // Adds y1 with no lockMode check and rebuilds divisions through RepairDivs after
                // the add.
                case "xe12_0":
                    this.AddSlgUnit2("y1");
                    InformationCutinControl.QueueInfo(0,
                                       "クナが加入しました。,3,unitresource@bfs1056"
                                       + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    UserDataSet.Save.heroineData[22].joinedAdv = true;
                    FunctionSet.Instance.division.RepairDivs();
                    break;
                // Only marks entry 15 as joined; no unit is added.
                case "xr01_0":
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    break;
                // Same join as in s0604_9 without the form change, followed by RepairDivs.
                case "xv01_1":
                    this.AddSlgUnit2("y4");
                    UserDataSet.Save.heroineData[25].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0,
                                       "アラネアが加入しました。,3,unitresource@bfs1060"
                                       + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    FunctionSet.Instance.division.RepairDivs();
                    break;
                case "xv04_1":
                    UserDataSet.Save.heroineData[25].joinedAdv = false;
                    RemoveSlgUnit("y4");
                    if (!(bool)_Flg["unitUnchanging"])
                    {
                        InformationCutinControl.QueueInfo(0, "アラネアが離脱しました。,3,unitresource@bfs1060,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    this.SetScenarioSelectable("y4", false);
                    break;
                // Only clears entry 15's joinedAdv and closes r's scenario; no unit is removed.
                case "s0404_2":
                    UserDataSet.Save.heroineData[15].joinedAdv = false;
                    this.SetScenarioSelectable("r", false);
                    break;
                case "s0603_9s":
                    UserDataSet.Save.gameData.storyLog = "ui_story_s0603_9s";
                    UserDataSet.Save.gameData.missionData.situation = "ui_story_s0603_9s";
                    break;
                case "s0701_2":
                    UserDataSet.Save.heroineData[15].joinedAdv = true;
                    this.SetScenarioSelectable("r", true);
                    break;
                // The notice is queued outside the lockMode check here, so it shows even when the
                // add is skipped.
                case "zl01h":
                    if (UserDataSet.Save.heroineData[11].lockMode == false)
                    {
                        AddSlgUnit("l");
                    }
                    InformationCutinControl.QueueInfo(0, "イーニアが加入しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    this.SetScenarioSelectable("l", true);
                    UserDataSet.Save.heroineData[11].joinedAdv = true;
                    break;
                // l and l1 are removed only when the entry is not locked; the scenario and
                // joinedAdv are cleared in either case.
                case "xl07_0":
                    if (UserDataSet.Save.heroineData[11].lockMode == false)
                    {
                        RemoveSlgUnit("l");
                        RemoveSlgUnit("l1");
                        if (!(bool)_Flg["unitUnchanging"])
                        {
                            InformationCutinControl.QueueInfo(0, "イーニアが離脱しました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                    }
                    this.SetScenarioSelectable("l", false);
                    UserDataSet.Save.heroineData[11].joinedAdv = false;
                    break;
                // Form change with only the add behind lockMode; the notice and flagUnit run even
                // for a locked unit.
                case "zc09h":
                    UserDataSet.Save.heroineData[2].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[2].lockMode == false)
                    {
                        this.AddSlgUnit2("c2");
                    }
                    UserDataSet.Save.heroineData[34].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "アーシェラの状態が変化しました。,3,unitresource@bfs1008,effectaudio/ads01_comedy-sound_07", "cut2");
                    this.flagUnit(2, 2);
                    break;
                case "zd09h":
                    UserDataSet.Save.heroineData[3].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[3].lockMode == false)
                    {
                        this.AddSlgUnit2("d2");
                    }
                    UserDataSet.Save.heroineData[36].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "ミスタリアの状態が変化しました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    this.flagUnit(3, 2);
                    break;
                case "ze09h":
                    UserDataSet.Save.heroineData[4].joinedAdv = false;
                    if (UserDataSet.Save.heroineData[4].lockMode == false)
                    {
                        this.AddSlgUnit2("e2");
                    }
                    UserDataSet.Save.heroineData[38].joinedAdv = true;
                    InformationCutinControl.QueueInfo(0, "ヒミカの状態が変化しました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    this.flagUnit(4, 2);
                    break;
                // Only storyLog changes; missionData.situation is left as it was.
                case "sd000":
                    UserDataSet.Save.gameData.storyLog = "ui_story_s9997";
                    break;
                // Notice-only cases: no unit, flag or joinedAdv change.
                case "s0704_2":
                    InformationCutinControl.QueueInfo(0, "レギウスが新たな力を手にしました。,3,unitresource@bfs1001,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "s0754_4":
                    InformationCutinControl.QueueInfo(0, "レギウスが新たな力を手にしました。,3,unitresource@bfs1002,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "xb07_0":
                    InformationCutinControl.QueueInfo(0, "イシュタルが新たな力を手にしました。,3,unitresource@bfs1004,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case "xc55_0":
                    InformationCutinControl.QueueInfo(0, "アーシェラが新たな力を手にしました。,3,unitresource@bfs1008,effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                // Two notices always queue; only the second unit's form change depends on its love
                // reaching 6.
                case "xd54_0":
                    InformationCutinControl.QueueInfo(0, "ミスタリアが新たな力を手にしました。,3,unitresource@bfs1012,effectaudio/ads01_comedy-sound_07", "cut2");
                    InformationCutinControl.QueueInfo(0, "トゥリンが新たな力を手にしました。,3,unitresource@bfs1024,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[8].love >= 6)
                    {
                        UserDataSet.Save.heroineData[8].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[8].lockMode == false)
                        {
                            this.AddSlgUnit2("i1");
                            InformationCutinControl.QueueInfo(0, "トゥリンの状態が変化しました。,3,unitresource@bfs1025,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[42].joinedAdv = true;
                        this.flagUnit(8, 1);
                    }
                    break;
                case "xe54_0":
                    InformationCutinControl.QueueInfo(0, "ヒミカが新たな力を手にしました。,3,unitresource@bfs1016,effectaudio/ads01_comedy-sound_07", "cut2");
                    InformationCutinControl.QueueInfo(0, "イザヨイが新たな力を手にしました。,3,unitresource@bfs1026,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[9].love >= 6)
                    {
                        UserDataSet.Save.heroineData[9].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[9].lockMode == false)
                        {
                            this.AddSlgUnit2("j1");
                            InformationCutinControl.QueueInfo(0, "イザヨイの状態が変化しました。,3,unitresource@bfs1027,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[43].joinedAdv = true;
                        this.flagUnit(9, 1);
                    }
                    break;
                case "xf07_0":
                    InformationCutinControl.QueueInfo(0, "リンリンが新たな力を手にしました。,3,unitresource@bfs1018,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[5].love >= 8)
                    {
                        UserDataSet.Save.heroineData[5].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[5].lockMode == false)
                        {
                            this.AddSlgUnit2("f1");
                            InformationCutinControl.QueueInfo(0, "リンリンの状態が変化しました。,3,unitresource@bfs1019,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[39].joinedAdv = true;
                        this.flagUnit(5, 1);
                    }
                    break;
                case "xg07_0":
                    InformationCutinControl.QueueInfo(0, "ルーリエが新たな力を手にしました。,3,unitresource@bfs1020,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[6].love >= 8)
                    {
                        UserDataSet.Save.heroineData[6].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[6].lockMode == false)
                        {
                            this.AddSlgUnit2("g1");
                            InformationCutinControl.QueueInfo(0, "ルーリエの状態が変化しました。,3,unitresource@bfs1021,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[40].joinedAdv = true;
                        this.flagUnit(6, 1);
                    }
                    break;
                case "xh07_0":
                    InformationCutinControl.QueueInfo(0, "アリスが新たな力を手にしました。,3,unitresource@bfs1022,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[7].love >= 8)
                    {
                        UserDataSet.Save.heroineData[7].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[7].lockMode == false)
                        {
                            this.AddSlgUnit2("h1");
                            InformationCutinControl.QueueInfo(0, "アリスの状態が変化しました。,3,unitresource@bfs1023,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[41].joinedAdv = true;
                        this.flagUnit(7, 1);
                    }
                    break;
                case "xl09_0":
                    InformationCutinControl.QueueInfo(0, "イーニアが新たな力を手にしました。,3,unitresource@bfs1031,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[11].love >= 6)
                    {
                        UserDataSet.Save.heroineData[11].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[11].lockMode == false)
                        {
                            this.AddSlgUnit2("l1");
                            InformationCutinControl.QueueInfo(0, "イーニアの状態が変化しました。,3,unitresource@bfs1032,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[46].joinedAdv = true;
                        this.flagUnit(11, 1);
                    }
                    break;
                case "xr05_0":
                    InformationCutinControl.QueueInfo(0, "エリシャが新たな力を手にしました。,3,unitresource@bfs1040,effectaudio/ads01_comedy-sound_07", "cut2");
                    if (UserDataSet.Save.heroineData[15].love >= 6)
                    {
                        UserDataSet.Save.heroineData[15].joinedAdv = false;
                        if (UserDataSet.Save.heroineData[15].lockMode == false)
                        {
                            this.AddSlgUnit2("r1");
                            InformationCutinControl.QueueInfo(0, "エリシャの状態が変化しました。,3,unitresource@bfs1041,effectaudio/ads01_comedy-sound_07", "cut2");
                        }
                        UserDataSet.Save.heroineData[51].joinedAdv = true;
                        this.flagUnit(15, 1);
                    }
                    break;

                // Clears lockMode on base entries 0–9, 11 and 15, then replays flagUnit for every
                // form entry whose joinedAdv is set, so lockModeInt matches the forms reached.
                // Because flagUnit adds, entry 0 at lockModeInt 0 with both 29 and 30 joined ends
                // at 1 + 2 = 3; entry 15 is forced to 1 whatever form is passed.
                case "send":
                    UserDataSet.Save.heroineData[0].lockMode = false;
                    UserDataSet.Save.heroineData[1].lockMode = false;
                    UserDataSet.Save.heroineData[2].lockMode = false;
                    UserDataSet.Save.heroineData[3].lockMode = false;
                    UserDataSet.Save.heroineData[4].lockMode = false;
                    UserDataSet.Save.heroineData[5].lockMode = false;
                    UserDataSet.Save.heroineData[6].lockMode = false;
                    UserDataSet.Save.heroineData[7].lockMode = false;
                    UserDataSet.Save.heroineData[8].lockMode = false;
                    UserDataSet.Save.heroineData[9].lockMode = false;
                    UserDataSet.Save.heroineData[11].lockMode = false;
                    UserDataSet.Save.heroineData[15].lockMode = false;

                    if (UserDataSet.Save.heroineData[29].joinedAdv)
                    {
                        this.flagUnit(0, 1);
                    }
                    if (UserDataSet.Save.heroineData[30].joinedAdv) //リーンフォルテ
                    {
                        this.flagUnit(0, 2);
                    }
                    if (UserDataSet.Save.heroineData[31].joinedAdv)
                    {
                        this.flagUnit(1, 1);
                    }
                    if (UserDataSet.Save.heroineData[32].joinedAdv) //オルトリーファ
                    {
                        this.flagUnit(1, 2);
                    }
                    if (UserDataSet.Save.heroineData[33].joinedAdv)
                    {
                        this.flagUnit(2, 1);
                    }
                    if (UserDataSet.Save.heroineData[34].joinedAdv) //グンヒルド
                    {
                        this.flagUnit(2, 2);
                    }
                    if (UserDataSet.Save.heroineData[35].joinedAdv)
                    {
                        this.flagUnit(3, 1);
                    }
                    if (UserDataSet.Save.heroineData[36].joinedAdv) //プラティエ
                    {
                        this.flagUnit(3, 2);
                    }
                    if (UserDataSet.Save.heroineData[37].joinedAdv)
                    {
                        this.flagUnit(4, 1);
                    }
                    if (UserDataSet.Save.heroineData[38].joinedAdv) //ヒミカ
                    {
                        this.flagUnit(4, 2);
                    }
                    if (UserDataSet.Save.heroineData[39].joinedAdv)
                    {
                        this.flagUnit(5, 1);
                    }
                    if (UserDataSet.Save.heroineData[40].joinedAdv)
                    {
                        this.flagUnit(6, 1);
                    }
                    if (UserDataSet.Save.heroineData[41].joinedAdv)
                    {
                        this.flagUnit(7, 1);
                    }
                    if (UserDataSet.Save.heroineData[42].joinedAdv)
                    {
                        this.flagUnit(8, 1);
                    }
                    if (UserDataSet.Save.heroineData[43].joinedAdv)
                    {
                        this.flagUnit(9, 1);
                    }
                    if (UserDataSet.Save.heroineData[46].joinedAdv)
                    {
                        this.flagUnit(11, 1);
                    }
                    if (UserDataSet.Save.heroineData[51].joinedAdv) //エリシャ
                    {
                        this.flagUnit(15, 1);
                    }

                    break;

                // The two continue nodes only call RepairDivs; osystem has an empty case, so it
                // reaches SetLastScenario like any other name.
                case "ocontinue":
                    FunctionSet.Instance.division.RepairDivs();
                    break;
                case "ocontinuedeus":
                    FunctionSet.Instance.division.RepairDivs();
                    break;
                case "osystem":
                    break;
            }
            // Runs for every node name that got past the recollection check, whether or not a case
            // matched.
            this.SetLastScenario(nodeName);
            CDebug.Logx(nameof(DefaultNodeEventClass) + ".complete " + nameof(EndAdv) + ":{0}", nodeName);
        }
        /// <summary>
        /// Closes openIndeviScenario, the same flag several EndAdv cases open and close.
        /// </summary>
        public void rootclose()
        {
            _Flg["openIndeviScenario"] = false;
        }

        /// <summary>
        /// Records in lockModeInt which alternate forms a heroine entry has reached. Entries in
        /// neither case list, such as 10, 14 or 16, are left unchanged.
        /// </summary>
        public void flagUnit(int advindex, int form)
        {
            switch (advindex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:

                    // Forms are tracked as a sum: form 1 and form 2 add up to 3, meaning both forms
                    // are unlocked. Asking for the form already held, or anything once the sum is
                    // 3, returns early so the value never goes past 3. Example: lockModeInt 1 plus
                    // form 2 gives 3; a second call with form 2 changes nothing.
                    if (UserDataSet.Save.heroineData[advindex].lockModeInt == form || UserDataSet.Save.heroineData[advindex].lockModeInt == 3)
                    {
                        return;
                    }
                    UserDataSet.Save.heroineData[advindex].lockModeInt = UserDataSet.Save.heroineData[advindex].lockModeInt + form;
                    break;
                case 12:
                case 13:
                case 15:
                case 17:
                case 19:
                case 22:
                case 23:
                case 24:
                case 25:
                    // For these indices there is only one state, so the value is forced to 1 and
                    // form is ignored.
                    if (UserDataSet.Save.heroineData[advindex].lockModeInt != 1)
                    {
                        UserDataSet.Save.heroineData[advindex].lockModeInt = 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies each base entry's love onto its form entries: entries 1–4 fill two form slots
        /// each (31–38), entries 5–9 one each (39–43), 11 fills 46 and 15 fills 51. A one-time
        /// copy, so later love changes on a base entry reach its forms only when this runs again.
        /// </summary>
        public void koukan()
        {
            UserDataSet.Save.heroineData[31].love = UserDataSet.Save.heroineData[1].love;//オルトリーファ
            UserDataSet.Save.heroineData[32].love = UserDataSet.Save.heroineData[1].love;
            UserDataSet.Save.heroineData[33].love = UserDataSet.Save.heroineData[2].love; //グンヒルド
            UserDataSet.Save.heroineData[34].love = UserDataSet.Save.heroineData[2].love;
            UserDataSet.Save.heroineData[35].love = UserDataSet.Save.heroineData[3].love; //プラティエ
            UserDataSet.Save.heroineData[36].love = UserDataSet.Save.heroineData[3].love;
            UserDataSet.Save.heroineData[37].love = UserDataSet.Save.heroineData[4].love; //ヒミカ
            UserDataSet.Save.heroineData[38].love = UserDataSet.Save.heroineData[4].love;
            UserDataSet.Save.heroineData[39].love = UserDataSet.Save.heroineData[5].love; //ギュルヴィ
            UserDataSet.Save.heroineData[40].love = UserDataSet.Save.heroineData[6].love; //ヒュンドラ
            UserDataSet.Save.heroineData[41].love = UserDataSet.Save.heroineData[7].love; //アルティラ
            UserDataSet.Save.heroineData[42].love = UserDataSet.Save.heroineData[8].love; //スズリ
            UserDataSet.Save.heroineData[43].love = UserDataSet.Save.heroineData[9].love;


            UserDataSet.Save.heroineData[46].love = UserDataSet.Save.heroineData[11].love; //ローラン
            UserDataSet.Save.heroineData[51].love = UserDataSet.Save.heroineData[15].love; //エリシャ
        }

        /// <summary>
        /// Builds the message,time,sound payload. displayTime is 3 plus one for every full 30
        /// characters, by integer division: 29 characters give 3, 65 give 5. sePattern 0 adds no
        /// sound, 1 and 2 add a fixed sound path; any other value throws IndexOutOfRangeException.
        /// Each ; in word becomes a line break.
        /// </summary>
        public static void SetQueueInfo(int id, string word, int sePattern)
        {
            var sePatternList = new string[] { "", ",effectaudio/ads01_comedy-sound_07", ",effectaudio/ads02_human_motion_01" };
            var displayTime = 3 + word.Length / 30;
            word = word.Replace(";", "\n");
            InformationCutinControl.QueueInfo(0, word + "," + displayTime + sePatternList[sePattern], "cut2");
        }

        /// <summary>
        /// Queues a how-to cut-in only while _Flg holds DispHowto set to true; a missing key counts
        /// as off. A nonzero id first deletes every queued dialog entry with that index so the new
        /// one replaces it; id 0 skips the deletion, so entries can stack.
        /// </summary>
        private void SetHowtoQueueInfo(int id, string bg, string icon, string name, string word, string type)
        {
            if (!_Flg.ContainsKey("DispHowto"))
            {
                return;
            }
            if (!(bool)_Flg["DispHowto"])
            {
                return;
            }

            if (id != 0)
            {
                // Matches are gathered first and removed afterwards, because removing inside the
                // indexed loop would shift later entries down and skip the one after each removal.
                var removeList = new InformationCutinQueueDataQueue();
                var dataQueue = GameDataSaveSet.Instance.userControlDataSet.DialogQueue;
                for (int i = 0; i < dataQueue.Count; i++)
                {
                    if (dataQueue[i].index == id)
                    {
                        removeList.Add(dataQueue[i]);
                    }
                }
                for (int i = 0; i < removeList.Count; i++)
                {
                    dataQueue.Remove(removeList[i]);
                }
            }

            // Only cutwin and cutwins queue anything, both with the same bg,icon,name,word
            // payload; any other type ends here after the deletion above, so old entries are gone
            // and nothing new is queued.
            if (type == "cutwin")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word
                    , type);
            }
            else if (type == "cutwins")
            {
                InformationCutinControl.QueueInfo(id, bg + "," + icon + "," + name + "," + word
                    , type);
            }
        }

        /// <summary>
        /// Sets scenarioSelectable on the first heroine whose status-0 data carries this advId; an
        /// unknown id changes nothing. The lookup goes through SetStatusData(0), while AddSlgUnit
        /// compares advId on the entry directly.
        /// </summary>
        public void SetScenarioSelectable(string id, bool value)
        {
            var hd = this._userData.heroineData.Find(x => x.SetStatusData(0).advId == id);
            if (hd != null)
            {
                hd.scenarioSelectable = value;
            }
        }

        /// <summary>
        /// Names shorter than 2 characters are ignored. A leading s or v stores the whole name as
        /// lastMainScenario, as in s0201_0. A leading u or t stores it as that unit's lastScenario,
        /// and z as its lastSpawnScenario. Any other first character, such as x, records nothing.
        /// </summary>
        public void SetLastScenario(string nodeName)
        {
            if (nodeName.Length < 2)
            {
                return;
            }
            var type = nodeName.Substring(0, 1);
            if (type == "s" || type == "v")
            {
                _Flg["lastMainScenario"] = nodeName;
            }
            else if (type == "u" || type == "z" || type == "t")
            {
                // The second character is taken as the unit's advId: ua52_1 gives a, zc09h gives
                // c. Only one character is read, so only heroines with a one-letter advId can be
                // matched.
                var unitId = nodeName.Substring(1, 1);
                var hd = this._userData.heroineData.Find(x => x.SetStatusData(0).advId == unitId);
                if (hd != null)
                {
                    if (type == "u" || type == "t")
                    {
                        hd.lastScenario = nodeName;
                    }
                    else if (type == "z")
                    {
                        hd.lastSpawnScenario = nodeName;
                    }
                }
            }
        }

        /// <summary>
        /// Brings a unit into the party by advId, either by swapping out another form of the same
        /// origin or by activating it directly. Each step can end the method early: no template for
        /// the advId, unitUnchanging on for a template whose type is not 4, or no player unit for
        /// the template.
        /// </summary>
        public void AddSlgUnit(string unitAdvId)
        {
            var hds = LDHeroineDataSet.Instance;
            var addUnitHds = hds.Find(x => x.advId == unitAdvId);
            if (addUnitHds == null)
            {
                return;
            }

            // joinedAdv is set before the exits below, so it changes even when the party does not.
            var addHd = this._userData.heroineData.Find(x => x.advId == unitAdvId);
            if (addHd != null)
            {
                addHd.joinedAdv = true;
            }

            // While unitUnchanging is on, only templates of type 4 get past this point.
            // ContainsKey is checked first, so an absent flag counts as off.
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"] && addUnitHds.type != 4)
            {
                return;
            }
            var addUnitId = addUnitHds.unitId;
            // The template's unitId is matched against unitDatas.id in the player's unit list; the
            // record must already exist there, since nothing in this method creates one.
            var addUd = this._userData.unitData.player.Find(x => x.unitDatas.id == addUnitId);
            if (addUd == null)
            {
                return;
            }

            var hdOrigin = addUnitHds.origin;
            // Looks for the user's heroine of the same origin in GetHeroine(false), then falls
            // back to any entry of that origin whose mother is below 0.
            var hd = this._userData.heroineData.GetHeroine(false).Find(x => x.origin == hdOrigin);
            if (hd == null)
            {
                hd = this._userData.heroineData.Find(x => x.origin == hdOrigin && x.mother < 0);
            }
            if (hd != null)
            {
                // Other templates with the same origin and a different unit are treated as
                // alternate forms. If one of them is in the party (release neither -1 nor 2), the
                // new unit replaces it through ChangeSlgUnit and the method ends, so at most one
                // swap happens per call.
                var sameOriginHdsList = hds.FindAll(x => x.origin == hdOrigin && x.unitId != addUnitId);
                if (0 < sameOriginHdsList.Count)
                {
                    if (hd.advId != addUnitHds.advId)
                    {
                        // When the heroine's own advId differs from the template's, her status
                        // becomes the position of the template's index in its exchange list.
                        hd.status = addUnitHds.exchange.IndexOf(addUnitHds.index);
                    }

                    foreach (var shinHds in sameOriginHdsList)
                    {
                        var exchangeTargetUd = this._userData.unitData.player.Find(x => x.id == shinHds.unitId);
                        if (exchangeTargetUd != null)
                        {
                            if (exchangeTargetUd.release != -1 && exchangeTargetUd.release != 2)
                            {
                                this.ChangeSlgUnit(exchangeTargetUd, addUd);
                                return;
                            }
                        }
                    }
                }
            }

            // Direct activation happens only for a unit with standby -1 or release 2; a unit in
            // any other state is left alone, so a repeated join changes nothing.
            if (addUd.standby == -1 || addUd.release == 2)
            {
                // Only release -1, which can get here only with standby -1, raises exp to the
                // highest exp among units sharing an origin with the a template. Example: family
                // units at 1200 and 800 raise a 500-exp newcomer to 1200; one at 1500 keeps 1500.
                // Without an a template, shinOriginHds is null and the next line throws.
                if (addUd.release == -1)
                {
                    var maxExp = 0;
                    var exp = 0;
                    var shinOriginHds = hds.Find(x => x.advId == "a");
                    var sameShinOriginHdsList = hds.FindAll(x => x.origin == shinOriginHds.origin);
                    if (0 < sameShinOriginHdsList.Count)
                    {
                        foreach (var shinHds in sameShinOriginHdsList)
                        {
                            var shinUd = this._userData.unitData.player.Find(x => x.unitDatas.id == shinHds.unitId);
                            if (shinUd != null)
                            {
                                exp = shinUd.levelData.exp;
                                if (maxExp < exp)
                                {
                                    maxExp = exp;
                                }
                            }
                        }
                    }

                    if (addUd.levelData.exp < maxExp)
                    {
                        addUd.levelData.exp = maxExp;
                    }
                }
                // The join state is written last, standby 0 and release 1, and the status is
                // recalculated for the unit's dominion after both are set.
                addUd.standby = 0;
                addUd.release = 1;
                addUd.GetStatusRefresh(addUd.dominion);
            }
        }

        /// <summary>
        /// Same steps as AddSlgUnit except that unitUnchanging is never read: there is no type-4
        /// exit and a swap goes through ChangeSlgUnit2. EndAdv uses it for form changes, which
        /// therefore go through while other unit changes are blocked.
        /// </summary>
        public void AddSlgUnit2(string unitAdvId)
        {
            var hds = LDHeroineDataSet.Instance;
            var addUnitHds = hds.Find(x => x.advId == unitAdvId);
            if (addUnitHds == null)
            {
                return;
            }

            var addHd = this._userData.heroineData.Find(x => x.advId == unitAdvId);
            if (addHd != null)
            {
                addHd.joinedAdv = true;
            }

            var addUnitId = addUnitHds.unitId;
            var addUd = this._userData.unitData.player.Find(x => x.unitDatas.id == addUnitId);
            if (addUd == null)
            {
                return;
            }

            var hdOrigin = addUnitHds.origin;
            var hd = this._userData.heroineData.GetHeroine(false).Find(x => x.origin == hdOrigin);
            if (hd == null)
            {
                hd = this._userData.heroineData.Find(x => x.origin == hdOrigin && x.mother < 0);
            }
            if (hd != null)
            {
                var sameOriginHdsList = hds.FindAll(x => x.origin == hdOrigin && x.unitId != addUnitId);
                if (0 < sameOriginHdsList.Count)
                {
                    if (hd.advId != addUnitHds.advId)
                    {
                        hd.status = addUnitHds.exchange.IndexOf(addUnitHds.index);
                    }

                    foreach (var shinHds in sameOriginHdsList)
                    {
                        var exchangeTargetUd = this._userData.unitData.player.Find(x => x.id == shinHds.unitId);
                        if (exchangeTargetUd != null)
                        {
                            if (exchangeTargetUd.release != -1 && exchangeTargetUd.release != 2)
                            {
                                this.ChangeSlgUnit2(exchangeTargetUd, addUd);
                                return;
                            }
                        }
                    }
                }
            }

            if (addUd.standby == -1 || addUd.release == 2)
            {
                if (addUd.release == -1)
                {
                    var maxExp = 0;
                    var exp = 0;
                    var shinOriginHds = hds.Find(x => x.advId == "a");
                    var sameShinOriginHdsList = hds.FindAll(x => x.origin == shinOriginHds.origin);
                    if (0 < sameShinOriginHdsList.Count)
                    {
                        foreach (var shinHds in sameShinOriginHdsList)
                        {
                            var shinUd = this._userData.unitData.player.Find(x => x.unitDatas.id == shinHds.unitId);
                            if (shinUd != null)
                            {
                                exp = shinUd.levelData.exp;
                                if (maxExp < exp)
                                {
                                    maxExp = exp;
                                }
                            }
                        }
                    }

                    if (addUd.levelData.exp < maxExp)
                    {
                        addUd.levelData.exp = maxExp;
                    }
                }
                addUd.standby = 0;
                addUd.release = 1;
                addUd.GetStatusRefresh(addUd.dominion);
            }
        }

        /// <summary>
        /// Swaps a party unit out for another. Null arguments, or two units with the same id, do
        /// nothing. While unitUnchanging is on no swap happens and only the incoming unit gets
        /// release 2, the value removed units carry. Otherwise SwitchUnit puts the new unit in the
        /// old one's place and the old one gets standby 0, release 2.
        /// </summary>
        public void ChangeSlgUnit(UnitData beforeUd, UnitData afterUd)
        {
            if (beforeUd == null || afterUd == null)
            {
                return;
            }
            if (beforeUd.id == afterUd.id)
            {
                return;
            }

            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                afterUd.release = 2;
                return;
            }

            Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);
            this.SwitchUnit(beforeUd.index, afterUd.index);

            beforeUd.standby = 0;
            beforeUd.release = 2;
        }
        /// <summary>
        /// Same as ChangeSlgUnit without the unitUnchanging branch, so the swap always happens once
        /// both units exist and differ.
        /// </summary>
        public void ChangeSlgUnit2(UnitData beforeUd, UnitData afterUd)
        {
            if (beforeUd == null || afterUd == null)
            {
                return;
            }
            if (beforeUd.id == afterUd.id)
            {
                return;
            }

            Debug.Log("cahgeSlgUnit:" + beforeUd.unique + "⇒" + afterUd.unique);
            this.SwitchUnit(beforeUd.index, afterUd.index);

            beforeUd.standby = 0;
            beforeUd.release = 2;
        }

        /// <summary>
        /// Finds the outgoing unit by index. If it sits in a division (division above NONINDEX),
        /// that division performs the swap; otherwise the incoming unit's SetSwitch takes it. A
        /// missing outgoing unit means no swap; a missing incoming unit in the second branch throws
        /// NullReferenceException.
        /// </summary>
        private void SwitchUnit(int suidx, int duidx)
        {
            var ud = this._userData.unitData.player.Find(x => x.index == suidx);
            if (ud != null)
            {
                if (ud.division > DataSetDef.NONINDEX)
                {
                    ud.DIVISION.SwitchUnit(suidx, duidx);
                }
                else
                {
                    this._userData.unitData.player.Find(x => x.index == duidx).SetSwitch(ud);
                }
            }
        }

        /// <summary>
        /// Resolves the advId to a template, then to the player unit matched on id rather than the
        /// unitDatas.id used by AddSlgUnit, and hands it to RemoveUnitData unless unitUnchanging is
        /// on.
        /// </summary>
        public void RemoveSlgUnit(string unitAdvId)
        {
            var hds = LDHeroineDataSet.Instance.Find(x => x.advId == unitAdvId);
            if (hds == null)
            {
                return;
            }
            var removeUnitId = hds.unitId;
            var removeUd = this._userData.unitData.player.Find(x => x.id == removeUnitId);
            if (removeUd == null)
            {
                return;
            }

            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                return;
            }
            DefaultNodeEventClass.RemoveUnitData(removeUd);
        }

        /// <summary>
        /// Only units with release 0 or 1 are removed: standby 0, release 2, taken out of their
        /// division and stripped of equipment. Release -1 or 2 is left as is, so removing the same
        /// unit twice, as departures listing several variants can do, changes nothing the second
        /// time.
        /// </summary>
        public static void RemoveUnitData(UnitData ud)
        {
            if (ud != null)
            {
                if (ud.release == 0 || ud.release == 1)
                {
                    ud.standby = 0;
                    ud.release = 2;
                    FunctionSet.Instance.division.RemoveUnit(ud);
                    ud.RemoveEquipAll();
                }
            }
        }

        public void AddSlgMobUnit(string name, string icon, int type, params string[] slgIdList)
        {
            var mobUd = new UnitData();
            foreach (var slgId in slgIdList)
            {
                mobUd = this._userData.unitData.player.Find(x => x.unitDatas.id == slgId);
            }
        }

        public void AddSpawnUnit(string advId)
        {
            var hds = LDHeroineDataSet.Instance.Find(x => x.advId == advId);
            if (hds == null)
            {
                return;
            }
            var hd = this._userData.heroineData.GetHeroine(false).Find(x => x.origin == hds.origin);
            if (hd != null)
            {
                var mobUd = this._userData.unitData.player.Find(x => x.id == hd.unitId);
            }
        }

        /// <summary>
        /// Sets the chaos flag on the first spawned heroine from GetHeroine(false) whose status-0
        /// advId matches; no match changes nothing.
        /// </summary>
        public void SetSpawnChaos(string advId, bool chaosFlg)
        {
            var spawnHd = this._userData.heroineData.GetHeroine(false).Find(x => x.SetStatusData(0).advId == advId);
            if (spawnHd != null)
            {
                spawnHd.spawns.chaos = chaosFlg;
            }
        }

        /// <summary>
        /// unitUnchanging stops the whole method, the scenario flag included. Otherwise spawns.open
        /// is cleared on the matching spawned heroine, and the scenario is closed through
        /// SetScenarioSelectable, which searches all heroineData rather than only
        /// GetHeroine(false).
        /// </summary>
        public void RemoveSpawnUnit(string advId)
        {
            if (_Flg.ContainsKey("unitUnchanging") && (bool)_Flg["unitUnchanging"])
            {
                return;
            }
            var spawnHd = this._userData.heroineData.GetHeroine(false).Find(x => x.SetStatusData(0).advId == advId);
            if (spawnHd != null)
            {
                spawnHd.spawns.open = false;
            }
            this.SetScenarioSelectable(advId, false);
        }

        /// <summary>
        /// Unlocks medal items after missions of category 1 or 3; a null missionData or any other
        /// category does nothing. Each candidate is an unopened item with flags 2 and an id
        /// starting E17 that has an entry in MEDAL_CONDITIONS.
        /// </summary>
        public void OpenMedal()
        {
            var md = this._userData.gameData.missionData;
            if (md != null)
            {
                if (md.category == 1 || md.category == 3)
                {
                    var m17List = this._userData
                        .itemData
                        .FindAll(x => x.flags == 2 && 3 <= x.id.Length && x.id.Substring(0, 3) == "E17");
                    foreach (var m17 in m17List)
                    {
                        if (m17 != null && !m17.open)
                        {
                            if (Constants.DataConstants.MEDAL_CONDITIONS.ContainsKey(m17.id))
                            {
                                var medalArray = Constants.DataConstants.MEDAL_CONDITIONS[m17.id];
                                // The entry needs at least four values, and value 3 is a minimum
                                // for difficulty2. Past that, any one of three minimums opens the
                                // medal: law, chaos, or law plus chaos. Example: {5, 5, 8, 1} with
                                // difficulty2 2, law 3 and chaos 6 opens through chaos; with
                                // difficulty2 0 it stays shut whatever law and chaos are.
                                if (4 <= medalArray.Length && medalArray[3] <= this._userData.gameData.difficulty2)
                                {
                                    if (medalArray[0] <= this._userData.gameData.law)
                                    {
                                        m17.open = true;
                                    }
                                    if (medalArray[1] <= this._userData.gameData.chaos)
                                    {
                                        m17.open = true;
                                    }
                                    if (medalArray[2] <= this._userData.gameData.law + this._userData.gameData.chaos)
                                    {
                                        m17.open = true;
                                    }
                                }
                                // max rises once per item, in the call that opens it; an opened
                                // item fails the !open test on later calls, so it is never counted
                                // again.
                                if (m17.open)
                                {
                                    m17.max++;
                                    InformationCutinControl.QueueInfo(0, m17.name + "のメダリオンが解放されました,3,itemresource@E17:" + m17.id + ",effectaudio/ads01_comedy-sound_07", "cut2");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns chapter into a fixed save subtitle. Chapters 0–6, 9 and 99 have one text each; 7
        /// and 8 choose by route, routes 1 and 3 sharing one text and every other route, 2 and 5
        /// included, the other. Any other chapter returns without touching the names. In gameMode 1
        /// both SaveSubName and SaveName get a fixed prefix; other modes set SaveSubName only.
        /// Nothing happens while GameDatas.isLoaded is set.
        /// </summary>
        public void SetSaveName()
        {
            if (GameDatas.isLoaded)
            {
                return;
            }
            var name = "";
            switch (_userData.gameData.chapter)
            {
                case 0:
                    name = "魔王復活編";
                    break;
                case 1:
                    name = "神の勇士";
                    break;
                // チャプター2
                case 2:
                    name = "王権のオルトリーファ";

                    break;
                // チャプター3
                case 3:
                    name = "幻想の楽土";
                    break;
                // チャプター4
                case 4:
                    name = "波乱の平原へ";
                    break;
                // チャプター5
                case 5:
                    name = "迫り来る冬";
                    break;
                // チャプター6
                case 6:
                    name = "世界樹を望む丘から";
                    break;
                // チャプター7
                case 7:
                    if (_userData.gameData.route == 1 || _userData.gameData.route == 3)
                    {
                        name = "過去と未来と";
                    }
                    else
                    {
                        name = "新紀元";
                    }
                    break;
                // チャプター8
                case 8:
                    if (_userData.gameData.route == 1 || _userData.gameData.route == 3)
                    {
                        name = "運命の烽火";
                    }
                    else
                    {
                        name = "冬の終わりを告げる神";
                    }
                    break;
                // チャプター9
                case 9:
                    name = "エピローグ";
                    break;
                case 99:
                    name = "デウスモード";
                    break;
                default:
                    return;
            }

            if (_userData.gameData.gameMode == 1)
            {
                this._savenode.SaveSubName = "デウスモード" + name;
                this._savenode.SaveName = "デウスモード" + name;
            }
            else
            {
                this._savenode.SaveSubName = name;
            }
        }

        /// <summary>
        /// Fixed subtitles equal to SetSaveName's texts for chapters 2, 3 and 4, without its load
        /// check, its mode prefix or any change to SaveName.
        /// </summary>
        public void SetSaveName2()
        {
            this._savenode.SaveSubName = "王権のオルトリーファ";
        }

        public void SetSaveName3()
        {
            this._savenode.SaveSubName = "幻想の楽土";
        }

        public void SetSaveName4()
        {
            this._savenode.SaveSubName = "波乱の平原へ";
        }


        /// <summary>
        /// Writes autosave slot 100 + chapter with a matching thumbnail path: chapter 3 saves to
        /// 103 with thumsave/autosaveimage_103.jpg, chapter 99 to 199. Slots 102–110 are also
        /// written by the fixed-slot autosaves below, so either can overwrite the other. Always
        /// returns 0.
        /// </summary>
        public int ActAutoSave()
        {
            if (GameDatas.isLoaded)
            {
                return 0;
            }
            // SaveSubName is cleared first so that a chapter SetSaveName has no text for leaves it
            // empty instead of carrying the previous subtitle into the save.
            this._savenode.SaveSubName = "";
            SetSaveName();
            int slot = 100 + _userData.gameData.chapter;
            var im = "thumsave/autosaveimage_" + slot + ".jpg";
            GameDatas.Instance.SaveUserDatasCall(slot, im);
            return 0;
        }

        /// <summary>
        /// Picks the slot from lastMainScenario, which must be in _Flg as a string. For s201_0,
        /// s301_0 and s401_0 it counts how many of the other two chapter openings are in the scene
        /// log: none gives 102, one 103, both 104. Example: at s301_0 with s400 logged and s200
        /// not, slot 103 gets autosaveimage_103-3.jpg. s701_0, s751_0, s801_0 and s851_0 all use
        /// 107 with different images; any other value saves nothing.
        /// </summary>
        public int ActAutoSave2()
        {
            if (GameDatas.isLoaded)
            {
                return 0;
            }
            var adv = (string)_Flg["lastMainScenario"];
            // The conditions exclude each other, so one call writes at most one save.
            if (adv == "s201_0" && !checkSceneLog("s300") && !checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(102, "thumsave/autosaveimage_102.jpg");
            }
            if (adv == "s201_0" && !checkSceneLog("s300") && checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_102_3.jpg");
            }
            if (adv == "s201_0" && checkSceneLog("s300") && !checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_102_3.jpg");
            }
            if (adv == "s201_0" && checkSceneLog("s300") && checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(104, "thumsave/autosaveimage_102_4.jpg");
            }
            if (adv == "s301_0" && !checkSceneLog("s200") && !checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(102, "thumsave/autosaveimage_103.jpg");
            }
            if (adv == "s301_0" && !checkSceneLog("s200") && checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_103-3.jpg");
            }
            if (adv == "s301_0" && checkSceneLog("s200") && !checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_103-3.jpg");
            }
            if (adv == "s301_0" && checkSceneLog("s200") && checkSceneLog("s400"))
            {
                GameDatas.Instance.SaveUserDatasCall(104, "thumsave/autosaveimage_103-4.jpg");
            }
            if (adv == "s401_0" && !checkSceneLog("s200") && !checkSceneLog("s300"))
            {
                GameDatas.Instance.SaveUserDatasCall(102, "thumsave/autosaveimage_104.jpg");
            }
            if (adv == "s401_0" && !checkSceneLog("s200") && checkSceneLog("s300"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_104-3.jpg");
            }
            if (adv == "s401_0" && checkSceneLog("s200") && !checkSceneLog("s300"))
            {
                GameDatas.Instance.SaveUserDatasCall(103, "thumsave/autosaveimage_104-3.jpg");
            }
            if (adv == "s401_0" && checkSceneLog("s200") && checkSceneLog("s300"))
            {
                GameDatas.Instance.SaveUserDatasCall(104, "thumsave/autosaveimage_104-4.jpg");
            }
            if (adv == "s701_0")
            {
                GameDatas.Instance.SaveUserDatasCall(107, "thumsave/autosaveimage_107.jpg");
            }
            if (adv == "s751_0")
            {
                GameDatas.Instance.SaveUserDatasCall(107, "thumsave/autosaveimage_107-c.jpg");
            }
            if (adv == "s801_0")
            {
                GameDatas.Instance.SaveUserDatasCall(107, "thumsave/autosaveimage_108.jpg");
            }
            if (adv == "s851_0")
            {
                GameDatas.Instance.SaveUserDatasCall(107, "thumsave/autosaveimage_108-c.jpg");
            }

            return 0;
        }
        /// <summary>
        /// Fixed-slot autosaves: 108 here, 109 in EventAutoSave and 110 in SlgAutoSave. Each does
        /// nothing while GameDatas.isLoaded is set and each returns 0.
        /// </summary>
        public int ActAutoSave7()
        {
            if (GameDatas.isLoaded)
            {
                return 0;
            }
            GameDatas.Instance.SaveUserDatasCall(108, "thumsave/autosaveimage_108.jpg");
            return 0;
        }
        public int EventAutoSave()
        {
            if (GameDatas.isLoaded)
            {
                return 0;
            }
            GameDatas.Instance.SaveUserDatasCall(109, "thumsave/autosaveimage_109.jpg");
            return 0;
        }

        public int SlgAutoSave()
        {
            if (GameDatas.isLoaded)
            {
                return 0;
            }
            GameDatas.Instance.SaveUserDatasCall(110, "thumsave/autosaveimage_110.jpg");
            return 0;
        }



        /// <summary>
        /// Writes the two prologue scenes into the scene log and makes s102_0 the last main
        /// scenario, then applies the same three joins as EndAdv's s101_0 case, queueing a notice
        /// for each unit actually added. Unlike s101_0 it does not set openIndeviScenario. Returns
        /// 0.
        /// </summary>
        public int SetPrologueLog()
        {
            var advDcU = GameDataSaveSet.Instance.advDataControlUser;
            advDcU.SetSceneLog("S_s101_0;saveTagControl");
            advDcU.SetSceneLog("S_s102_0;saveTagControl");
            _Flg["lastMainScenario"] = "s102_0";

            if (UserDataSet.Save.heroineData[11].lockMode == false)
            {
                this.AddSlgUnit("l"); // ローラン
                InformationCutinControl.QueueInfo(0,
                    "ローランが加入しました。,3,unitresource@bfs1000"
                    + ",effectaudio/ads01_comedy-sound_07", "cut2");
            }
            UserDataSet.Save.heroineData[11].joinedAdv = true;
            if (UserDataSet.Save.heroineData[0].lockMode == false)
            {
                this.AddSlgUnit("a"); // リーンフォルテ
                InformationCutinControl.QueueInfo(0,
                    "リーンフォルテが加入しました。,3,unitresource@bfs1003"
                    + ",effectaudio/ads01_comedy-sound_07", "cut2");
            }
            UserDataSet.Save.heroineData[0].joinedAdv = true;
            if (UserDataSet.Save.heroineData[12].lockMode == false)
            {
                this.AddSlgUnit("m"); // ダイン
                InformationCutinControl.QueueInfo(0,
                    "ダインが加入しました。,3,unitresource@bfs1040"
                    + ",effectaudio/ads01_comedy-sound_07", "cut2");
            }
            this.SetScenarioSelectable("m", true);
            UserDataSet.Save.heroineData[12].joinedAdv = true;
            return 0;
        }

        /// <summary>
        /// A scene counts as seen if the log holds it under the S_ or the H_ prefix; H_ is checked
        /// only when S_ fails. Example: s300 checks S_s300;saveTagControl; and then
        /// H_s300;saveTagControl;.
        /// </summary>
        public static bool checkSceneLog(string t)
        {
            var advDcU = GameDataSaveSet.Instance.advDataControlUser;
            var result = advDcU.CheckSceneLog("S_" + t + ";saveTagControl;");
            if (!result)
            {
                result = advDcU.CheckSceneLog("H_" + t + ";saveTagControl;");
            }
            return result;
        }

        /// <summary>
        /// Settles a finished mission. With a non-empty situation, storyLog takes its text,
        /// missionData is cleared and progress rises by 10, so 40 becomes 50 and a second call does
        /// nothing. With an empty situation progress rises by 1 and missionData stays, so each call
        /// adds 1 more. situation is read through Length and must not be null.
        /// </summary>
        public void MissionClear()
        {
            if (_userData.gameData.missionData != null)
            {
                if (0 < _userData.gameData.missionData.situation.Length)
                {
                    _userData.gameData.storyLog = _userData.gameData.missionData.situation;
                    _userData.gameData.missionData = null;
                    _userData.gameData.progress += 10;
                }
                else
                {
                    _userData.gameData.progress += 1;
                }

            }
        }

        /// <summary>
        /// Selects next only when ui06_0 is logged together with ue03_1h or uh01_1h; every other
        /// combination selects next2.
        /// </summary>
        public void routechk()
        {
            if (checkSceneLog("ui06_0"))
            {
                if (checkSceneLog("ue03_1h") || checkSceneLog("uh01_1h"))
                {
                    this.SetSelectGoNode("next", "next");
                }
                else
                {
                    this.SetSelectGoNode("next2", "next");
                }
            }
            else
            {
                this.SetSelectGoNode("next2", "next");
            }
        }
        /// <summary>
        /// Only when s503_9 is logged: selects next2 and sets route 5. Without it nothing is
        /// selected and the route stays as it was.
        /// </summary>
        public void routechk2()
        {
            if (checkSceneLog("s503_9"))
            {
                this.SetSelectGoNode("next2", "next");
                this._userData.gameData.route = 5;
                return;
            }
        }
        /// <summary>
        /// Chaos needs both ua52_0h in the log and entry 30 joined, which EndAdv sets in its ua52_1
        /// and s0604_7 cases; it sets route 2 and overflag chapter6_chaos. Every other case falls
        /// to law with route 1 and overflag chapter6_law.
        /// </summary>
        public void routechk3()
        {
            if (checkSceneLog("ua52_0h"))
            {
                if (UserDataSet.Save.heroineData[30].joinedAdv)
                {
                    this.SetSelectGoNode("chaos", "next");
                    this._savenode.overflag[0] = "chapter6_chaos";
                    this._userData.gameData.route = 2;
                    return;
                }
            }

            this.SetSelectGoNode("law", "next");
            this._savenode.overflag[0] = "chapter6_law";
            this._userData.gameData.route = 1;
        }
        /// <summary>
        /// Selects next2 only when s752_1, s753_2 and s754_1 are all logged and entry 38 is joined;
        /// otherwise nothing is selected.
        /// </summary>
        public void routechk4()
        {
            if (checkSceneLog("s752_1"))
            {
                if (checkSceneLog("s753_2"))
                {
                    if (checkSceneLog("s754_1"))
                    {
                        if (UserDataSet.Save.heroineData[38].joinedAdv)
                        {
                            this.SetSelectGoNode("next2", "next");
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Among the two other chapter markers, exactly one logged selects next2, both select
        /// next3, and neither selects nothing. MissionChk3 and MissionChk4 use the same rule with
        /// their own pair, matching how ActAutoSave2 counts for its slot.
        /// </summary>
        public void MissionChk2()
        {
            if (checkSceneLog("s300") && !checkSceneLog("s400"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s400") && !checkSceneLog("s300"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s300") && checkSceneLog("s400"))
            {
                this.SetSelectGoNode("next3", "next");
                return;
            }
        }
        /// <summary>
        /// Same rule as MissionChk2 for the pair s200 and s400.
        /// </summary>
        public void MissionChk3()
        {
            if (checkSceneLog("s200") && !checkSceneLog("s400"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s400") && !checkSceneLog("s200"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s200") && checkSceneLog("s400"))
            {
                this.SetSelectGoNode("next3", "next");
                return;
            }
        }
        /// <summary>
        /// Same rule as MissionChk2 for the pair s200 and s300.
        /// </summary>
        public void MissionChk4()
        {
            if (checkSceneLog("s200") && !checkSceneLog("s300"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s300") && !checkSceneLog("s200"))
            {
                this.SetSelectGoNode("next2", "next");
                return;
            }
            if (checkSceneLog("s200") && checkSceneLog("s300"))
            {
                this.SetSelectGoNode("next3", "next");
                return;
            }
        }
        /// <summary>
        /// Needs ui01_3 in the log; then a lastMainScenario of s200, s300, s400 or s500 selects
        /// next2 and writes chapter2 to chapter5 into overflag slot 0. Any other value, or no
        /// ui01_3, selects nothing. lastMainScenario must be in _Flg as a string.
        /// </summary>
        public void MissionChk0()
        {
            var lastMap = (string)_Flg["lastMainScenario"];

            if (checkSceneLog("ui01_3") && lastMap == "s200")
            {
                this.SetSelectGoNode("next2", "next");
                this._savenode.overflag[0] = "chapter2";
                return;
            }
            if (checkSceneLog("ui01_3") && lastMap == "s300")
            {
                this.SetSelectGoNode("next2", "next");
                this._savenode.overflag[0] = "chapter3";
                return;
            }
            if (checkSceneLog("ui01_3") && lastMap == "s400")
            {
                this.SetSelectGoNode("next2", "next");
                this._savenode.overflag[0] = "chapter4";
                return;
            }
            if (checkSceneLog("ui01_3") && lastMap == "s500")
            {
                this.SetSelectGoNode("next2", "next");
                this._savenode.overflag[0] = "chapter5";
                return;
            }
        }
        /// <summary>
        /// In gameMode 1 sets over to mode_deus, lastMainScenario to x00 and storyLog to its
        /// matching key; other modes change nothing.
        /// </summary>
        public void chkModeDeus()
        {
            if (_userData.gameData.gameMode == 1)
            {
                this._savenode.over = "mode_deus";
                _Flg["lastMainScenario"] = "x00";
                UserDataSet.Save.gameData.storyLog = "ui_story_x00";
            }
        }
        /// <summary>
        /// SetProgress replaces progress, PlusProgress adds to it and Exit subtracts from it. None
        /// of them applies a bound, so Exit(5) on progress 3 leaves -2.
        /// </summary>
        public void SetProgress(int param)
        {
            this._userData.gameData.progress = param;
        }
        public void PlusProgress(int param)
        {
            this._userData.gameData.progress = this._userData.gameData.progress + param;
        }

        public void Exit(int param)
        {
            this._userData.gameData.progress = this._userData.gameData.progress - param;
        }

        /// <summary>
        /// Each case adds one bonus unit whose advId is u followed by n - 58 in two digits: 59
        /// gives u01, 77 gives u19, 84 gives u26. 70 and 78–83 have no case and do nothing, as does
        /// any other n. There is no lockMode check, and the notice is queued even when AddSlgUnit
        /// returns early.
        /// </summary>
        public void ExtraBonusCharacters(int n)
        {

            switch (n)
            {
                case 59:
                    AddSlgUnit("u01");
                    InformationCutinControl.QueueInfo(0,
            "キルトが加入しました。,3,unitresource@bfs1080"
            + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 60:
                    AddSlgUnit("u02");
                    InformationCutinControl.QueueInfo(0,
        "次元王ルキナが加入しました。,3,unitresource@bfs1081"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 61:
                    AddSlgUnit("u03");
                    InformationCutinControl.QueueInfo(0,
        "ガーネットが加入しました。,3,unitresource@bfs1082"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 62:
                    AddSlgUnit("u04");
                    InformationCutinControl.QueueInfo(0,
        "サラーキアが加入しました。,3,unitresource@bfs1083"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 63:
                    AddSlgUnit("u05");
                    InformationCutinControl.QueueInfo(0,
        "リリシアが加入しました。,3,unitresource@bfs1084"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 64:
                    AddSlgUnit("u06");
                    InformationCutinControl.QueueInfo(0,
        "キキョウが加入しました。,3,unitresource@bfs1085"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 65:
                    AddSlgUnit("u07");
                    InformationCutinControl.QueueInfo(0,
        "セレナが加入しました。,3,unitresource@bfs1086"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 66:
                    AddSlgUnit("u08");
                    InformationCutinControl.QueueInfo(0,
        "フローレシアが加入しました。,3,unitresource@bfs1087"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 67:
                    AddSlgUnit("u09");
                    InformationCutinControl.QueueInfo(0,
        "プリマテスが加入しました。,3,unitresource@bfs1088"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 68:
                    AddSlgUnit("u10");
                    InformationCutinControl.QueueInfo(0,
        "シャナンが加入しました。,3,unitresource@bfs1089"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 69:
                    AddSlgUnit("u11");
                    InformationCutinControl.QueueInfo(0,
        "アギリスが加入しました。,3,unitresource@bfs1090"
        + ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 71:
                    AddSlgUnit("u13");
                    InformationCutinControl.QueueInfo(0,
"シャリーアが加入しました。,3,unitresource@bfs1092"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 72:
                    AddSlgUnit("u14");
                    InformationCutinControl.QueueInfo(0,
"ミリアが加入しました。,3,unitresource@bfs1093"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 73:
                    AddSlgUnit("u15");
                    InformationCutinControl.QueueInfo(0,
"トモエが加入しました。,3,unitresource@bfs1094"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 74:
                    AddSlgUnit("u16");
                    InformationCutinControl.QueueInfo(0,
"ククルが加入しました。,3,unitresource@bfs1095"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 75:
                    AddSlgUnit("u17");
                    InformationCutinControl.QueueInfo(0,
"メアリーが加入しました。,3,unitresource@bfs1096"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 76:
                    AddSlgUnit("u18");
                    InformationCutinControl.QueueInfo(0,
"キャルミラが加入しました。,3,unitresource@bfs1097"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;
                case 77:
                    AddSlgUnit("u19");
                    InformationCutinControl.QueueInfo(0,
"アイディリアが加入しました。,3,unitresource@bfs1098"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;

                case 84:
                    AddSlgUnit("u26");
                    InformationCutinControl.QueueInfo(0,
"皇帝フリードが加入しました。,3,unitresource@bfs1105"
+ ",effectaudio/ads01_comedy-sound_07", "cut2");
                    break;

            }
        }

        public void DebugEquipGet(int n)
        {
        }

        public void DebugGodGet(int n)
        {
        }

        public void DebugItemGet(int n)
        {
        }

        public void DebugCharacterGet(int n)
        {
        }

        public void DebugCharacterExp()
        {
        }
    }

}
