/*
 * Builds the tables that tie panel event TIDs to menu delegations, keeps one of them active, and
 * keeps panel subscriptions in step with that active table. PopulatePOPDelegations runs
 * PopulatePOPDelegationsFunc once per prefix. Each builder helper there creates a POPDelegation
 * keyed by its concrete TID, with a menu, a SubDelegation target and a subscription pattern, and
 * files it into the MISS, MISS1 or MISS2 table by prefix. The MISS1 table is then copied into the
 * active table, and each distinct pattern is subscribed through the panel provider. ResetTIDs
 * later unsubscribes those patterns, copies another workplace's table in and subscribes again;
 * PopulatePanelKnobEvents and PopulatePanelButtonEvents write straight into the active table, so
 * they have to run after population and after every switch. GetDelegation is static and resolves a
 * function ID to a menu without touching any table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Holds the trigger-to-menu delegation tables for the control panel. Three tables are built up
    /// front, one per workplace prefix ("MISS", "MISS1", "MISS2"). The one in use is copied into
    /// popDelegations, and that active copy decides which panel events are subscribed.
    /// </summary>
    public class POPManager
    {
        #region Public Enums

        /// <summary>
        /// The names match, character for character, the first dot-separated segment of every TID
        /// built here. Routing into the three tables compares against these strings, so renaming a
        /// member breaks that routing.
        /// </summary>
        public enum E_Workplace
        {
            /// <summary>
            /// MISS1 is declared first, so it has the underlying value 0 and is what
            /// default(E_Workplace) gives. The constructor sets currentWorkplace explicitly, so
            /// nothing in this class depends on that default.
            /// </summary>
            MISS1,
            MISS2,
            MISS
        }

        #endregion //Public Enums

        #region Private Members

        // dictionary that contains the given delgation key for any in workplace, or not...
        private Dictionary<string, POPDelegation> popDelegations;

        /// <summary>
        /// Every entry whose TID starts with "MISS." lands here. The table is filled once by
        /// PopulatePOPDelegations and never cleared.
        /// </summary>
        private Dictionary<string, POPDelegation> popDelegationsMISS;
        /// <summary>
        /// Receives every entry whose TID starts with "MISS1.". PopulatePOPDelegations copies this
        /// table into the active one at its end, so its patterns are the ones subscribed right
        /// after start-up.
        /// </summary>
        private Dictionary<string, POPDelegation> popDelegationsMISS1;
        /// <summary>
        /// Receives every entry whose TID starts with "MISS2.". These entries only become active,
        /// and their patterns are only subscribed, after a ResetTIDs(E_Workplace.MISS2) call.
        /// </summary>
        private Dictionary<string, POPDelegation> popDelegationsMISS2;

        /// <summary>
        /// Holds the distinct subscription patterns handled in the last subscribe or unsubscribe
        /// pass. Many delegations share one wildcard pattern, and this list keeps each pattern from
        /// being subscribed more than once.
        /// </summary>
        private List<string> tidSubscriptionList;

        /// <summary>
        /// Maps a background index to the TID suffix used by PopulateMEVidProc_Background. Keys run
        /// only from 0 to 5, so NumberOfMEBackground above 6 throws KeyNotFoundException there.
        /// Each value already starts with a dot, so callers must not add another.
        /// </summary>
        private Dictionary<int, string> bkgdDic = new Dictionary<int, string>()
        {
            { 0, ".BGDA" },
            { 1, ".BGDB" },
            { 2, ".BGDC" },
            { 3, ".BGDD" },
            { 4, ".UTIL1" },
            { 5, ".UTIL2" }
        };

        #endregion // Private Members

        #region Public Members

        /// <summary>
        /// This returns the live active table, not a copy. Callers that change it also change what
        /// ResetTIDs unsubscribes later.
        /// </summary>
        public Dictionary<string, POPDelegation> POPDelegations { get { return popDelegations; } }
        /// <summary>
        /// Exposes the stored MISS table itself. An entry added through this getter after
        /// population only takes effect once ResetTIDs copies the table into the active one,
        /// because that copy is made at swap time.
        /// </summary>
        public Dictionary<string, POPDelegation> POPDelegationsMISS { get { return popDelegationsMISS; } }
        /// <summary>
        /// While MISS1 is active, the active table shares its POPDelegation objects with this one.
        /// Changing a delegation's fields through this getter therefore also changes what the
        /// active table hands out.
        /// </summary>
        public Dictionary<string, POPDelegation> POPDelegationsMISS1 { get { return popDelegationsMISS1; } }
        /// <summary>
        /// Like the other workplace getters, this returns the live table. An entry removed here
        /// stays in the active table until the next swap to MISS2 rebuilds that table.
        /// </summary>
        public Dictionary<string, POPDelegation> POPDelegationsMISS2 { get { return popDelegationsMISS2; } }

        /// <summary>
        /// This stays MISS until PopulatePOPDelegations succeeds. ResetTIDs compares against it to
        /// decide whether any swap is needed.
        /// </summary>
        public E_Workplace currentWorkplace;

        #endregion // Public Members

        #region Constructors

        // ctor
        public POPManager()
        {
            // This starts as MISS, not MISS1. A ResetTIDs(MISS1) call made before population would
            // therefore run a swap.
            currentWorkplace = E_Workplace.MISS;
            // The active table is created empty here so POPDelegations never returns null, even
            // before PopulatePOPDelegations runs. The Count check in ResetTIDs relies on this.
            popDelegations = new Dictionary<string, POPDelegation>();
            // The three workplace tables start empty and only the builder helpers add to them.
            // Nothing in this class removes entries from them.
            popDelegationsMISS = new Dictionary<string, POPDelegation>();
            popDelegationsMISS1 = new Dictionary<string, POPDelegation>();
            popDelegationsMISS2 = new Dictionary<string, POPDelegation>();
            // Starts empty. After a successful PopulatePOPDelegations or ResetTIDs it lists
            // exactly the patterns subscribed through SubscribeTID for the active table.
            tidSubscriptionList = new List<string>();
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Resolves a panel function ID into a menu and an optional target. A null menuID means the
        /// ID was recognised but opens no menu. An empty string means the ID was not recognised at
        /// all. Callers can tell these two apart.
        /// </summary>
        public static void GetDelegation(string fid, out string menuID, out SubDelegation subdelegation)
        {

            // Both outs start null. The RULESHOLD, EMEM, BKGD, ROW and HOLD branch assigns
            // nothing, so it returns these starting values. The language also requires both outs
            // to be assigned on every path.
            menuID = null;
            // A null fid never reaches the final branch, because the first Regex.IsMatch call
            // throws ArgumentNullException for null input.
            subdelegation = null;
            // The pattern is not anchored, but the character offsets below assume the ID starts
            // with "MF.DPOP.BUSSEL.ME". For "MF.DPOP.BUSSEL.ME2.KEY3", fid[17] is '2' and fid[22]
            // is '3'.
            if (Regex.IsMatch(fid, @"MF[.]DPOP[.]BUSSEL.ME[0-4][.]KEY[1-8]"))
            {
                // The ME digit is shifted up by one, so for ME2/KEY3 the target name becomes
                // "kDIDME3Keyer3". Enum.Parse throws ArgumentException if E_DID has no member with
                // that name, for example for ME4 with any keyer.
                int temp_meIndex = Convert.ToInt16(fid[17].ToString()) + 1; // +1 b/c index is one off when populating tid lists
                // The keyer digit is used as is, so KEY3 gives 3; only the ME digit is shifted.
                // Each is a single character because the pattern allows exactly one digit for
                // each.
                int temp_keyerIndex = Convert.ToInt16(fid[22].ToString());

                // set who the delegation is for . . .
                E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", temp_meIndex, temp_keyerIndex));

                // build the 'return' object, and fill it in. 
                menuID = "SWR:Keyer:Mode";
                // Only the keyer branches fill in a target. Most menu-only branches leave
                // subdelegation null.
                subdelegation = new SubDelegation();
                // The SubDelegation carries only the DID here. Its other fields keep whatever
                // SubDelegation's constructor gives them.
                subdelegation.DID = did; 
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.MACRO"))
            {
                // Macro, aux and router selections each open a fixed menu with no target, so
                // subdelegation stays null for them.
                menuID = "SWR:Macros:Catalog";
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.AUX"))
            {
                menuID = "SWR:Source_Ops:Aux_Buses";
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.ROUTER"))
            {
                menuID = "SWR:Router:Control";
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.PRI"))
            {
                // PRI and SEC both open the same ME mode menu, and neither carries a target.
                menuID = "SWR:ME:Mode";
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.SEC"))
            {
                menuID = "SWR:ME:Mode";
            }
            else if (fid.Equals("MF.DPOP.BUSSEL.RULESHOLD")
                || fid.Equals("MF.DPOP.BUSSEL.EMEM")
                || Regex.IsMatch(fid, @"MF[.]DPOP[.]BUSSEL[.]ME[0-4][.]BKGD[1-4]")
                || Regex.IsMatch(fid, @"MF[.]DPOP[.]BUSSEL[.]ROW[1-4]")
                || fid.Equals("MF.DPOP.BUSSEL.HOLD"))
            {
                // no menu is delegated for these; menuID stays null
            }
            else if (fid.Equals("MF.DPOP.TRANS.WIPE1"))
            {
                // Both wipe buttons open the same patterns menu. Since no SubDelegation is built,
                // the caller cannot tell which wipe was pressed.
                menuID = "SWR:Wipe:Patterns";
            }
            else if (fid.Equals("MF.DPOP.TRANS.WIPE2"))
            {
                menuID = "SWR:Wipe:Patterns";
            }
            else if (Regex.IsMatch(fid, @"MF[.]DPOP[.]TRANS[.]USER[1-6]"))
            {
                // All six user-transition buttons share one menu. The user number in the ID is
                // matched but not passed on.
                menuID = "SWR:ME:User_Trans";
            }
            else if (fid.Equals("MF.DPOP.TRANS.KEYPRIORITY"))
            {
                // The panel key-priority button opens the priority menu with no target. The
                // "SWR:Keyer:Priority" pass-through further down fixes the target to
                // kDIDBorderlineME instead.
                menuID = "SWR:Keyer:Priority";
            }
            else if (fid.Equals("MF.DPOP.MASTEREMEM.TIMECURSOR"))
            {
                // The time-cursor button maps to the copy/swap timeline menu and carries no
                // target.
                menuID = "SWR:Copy_Swap:Timeline";
            }
                // this for the Crossbar
            else if (Regex.IsMatch(fid, @"MF[.]DPOP[.]CRSBAR.ME[0-4][.]KEY[1-8]"))
            {
                // "CRSBAR" has the same length as "BUSSEL", so the offsets 17 and 22 are the same
                // as in the bus-select branch.
                int temp_meIndex = Convert.ToInt16(fid[17].ToString()) + 1; // +1 b/c index is one off when populating tid lists
                // As in the bus-select branch, "MF.DPOP.CRSBAR.ME0.KEY1" gives ME 0 + 1 = 1 and
                // keyer 1, so the DID name looked up is "kDIDME1Keyer1".
                int temp_keyerIndex = Convert.ToInt16(fid[22].ToString());

                // set who the delegation is for . . .
                E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", temp_meIndex, temp_keyerIndex));

                // build the 'return' object, and fill it in. 
                menuID = "SWR:Keyer:Mode";
                // The bus-select branch comes earlier in the chain, so only IDs that fail its
                // pattern reach this branch. The menu and DID are built the same way here as
                // there.
                subdelegation = new SubDelegation();
                subdelegation.DID = did;
            }
            else if (fid.Equals("SWR:ME:RGB_Color_Correct")) // this is a special case to deal with the RGB color correct menu on a 200
            {
                // These IDs are already menu IDs rather than panel IDs. They pass through with a
                // fixed target.
                menuID = "SWR:ME:RGB_Color_Correct";
                subdelegation = new SubDelegation();
                // The RGB color-correct pass-through always targets kDIDME1, because the ID
                // carries no ME from which to pick another.
                subdelegation.DID = E_DID.kDIDME1;
            }
            else if (fid.Equals("SWR:ME:Effects_Send")) // this is a special case to deal with the Effects menu on a 200
            {
                menuID = "SWR:ME:Effects_Send";
                subdelegation = new SubDelegation();
                // Effects send uses the fixed kDIDEffects target in the same way.
                subdelegation.DID = E_DID.kDIDEffects;
            }
            else if (fid.Equals("SWR:Wipe:Patterns"))
            {
                menuID = "SWR:Wipe:Patterns";
                // A SubDelegation is created here but no DID is set on it, so callers get a
                // non-null object whose target is left at its default.
                subdelegation = new SubDelegation();
            }
            else if (fid.Equals("SWR:Keyer:Priority"))
            {
                menuID = "SWR:Keyer:Priority";
                subdelegation = new SubDelegation();
                // The target is kDIDBorderlineME rather than a keyer, so callers get a DID even
                // though the ID names no ME or keyer.
                subdelegation.DID = E_DID.kDIDBorderlineME;
            }
            else
            {
                // Returning empty rather than null is what marks the ID as unknown.
                menuID = string.Empty;
                // Matching is case-sensitive for both the Equals tests and the regexes, so
                // "mf.dpop.bussel.macro" ends up here with the empty menu ID rather than the macro
                // catalog.
                subdelegation = null;
            }
        }

        /// <summary>
        /// Builds all three workplace tables, makes MISS1 active, and subscribes its patterns. Call
        /// it only once: the tables are never cleared, so a second call throws on the first
        /// duplicate key, and the exception is logged and swallowed.
        /// </summary>
        public void PopulatePOPDelegations()
        {
            // Table building, activation and subscription all share one try. A failure in any
            // builder therefore also skips the copy into the active table and every subscription
            // below.
            try
            {

                // The order of the three calls does not matter, since each entry is routed by its
                // own prefix. All three calls must succeed before the copy below runs.
                PopulatePOPDelegationsFunc("MISS");
                // Each call reads the resource-model counts afresh, so the three tables match in
                // size only if the model does not change between these calls.
                PopulatePOPDelegationsFunc("MISS1");
                PopulatePOPDelegationsFunc("MISS2");

                // default is workplace 1
                popDelegations.Clear();
                // The active table holds the same POPDelegation instances as popDelegationsMISS1,
                // not copies.
                foreach (var deleg in popDelegationsMISS1)
                {
                    // Adding into the just-cleared table cannot collide, because the keys of
                    // popDelegationsMISS1 are already unique.
                    popDelegations.Add(deleg.Key, deleg.Value);
                }

                // populate the subscriptions list
                tidSubscriptionList.Clear();
                // Walks the active table in dictionary order. The first entry seen with a given
                // pattern triggers its subscription; later entries with the same pattern are
                // skipped.
                foreach (var item in popDelegations)
                {
                    // Entries with a null pattern are never subscribed. Each non-null pattern is
                    // subscribed once, even when hundreds of entries share it.
                    if (!tidSubscriptionList.Contains(item.Value.TIDSubscription) && item.Value.TIDSubscription != null)
                    {
                        // The subscription is made before the pattern is recorded. If SubscribeTID
                        // throws, the pattern is not listed, the catch logs the error, and
                        // currentWorkplace stays unchanged.
                        SubscribeTID(item.Value.TIDSubscription);
                        tidSubscriptionList.Add(item.Value.TIDSubscription);
                    }
                }

                // set the default workplace
                currentWorkplace = E_Workplace.MISS1;
            }
            catch (Exception ex)
            {
                // If an exception is thrown partway, some tables stay partly filled and
                // currentWorkplace keeps its old value.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Adds the three knob-rotation events directly to the active table and subscribes each
        /// one. They are not stored in any workplace table, so the clear in ResetTIDs drops them.
        /// Calling this twice throws, because Dictionary.Add rejects the duplicate key.
        /// </summary>
        public void PopulatePanelKnobEvents()
        {
            // The knob TIDs are fixed strings with no workplace prefix, so the same three keys are
            // used whichever workplace is active.
            List<string> panelKnobEvents = new List<string>() {
                "PANEL.KNOB1.ROTATE", // knob events
                "PANEL.KNOB2.ROTATE",
                "PANEL.KNOB3.ROTATE",
            };

            // Knobs are added and subscribed one at a time. If an Add throws on a duplicate, the
            // knobs before it stay added and subscribed, and the exception leaves this method
            // because there is no catch here.
            foreach (string event_item in panelKnobEvents)
            {
                // add to the dictionary - [3] == knob LRC number
                POPDelegation panelKnobDeleg = new POPDelegation(event_item, POPType.KnobSPOP);
                SubDelegation subdeleg = new SubDelegation();
                // The ME value is the event's position in the list: KNOB1 gets 0, KNOB2 gets 1,
                // KNOB3 gets 2.
                subdeleg.ME = panelKnobEvents.IndexOf(event_item); // get the index
                // No MenuID is set on knob entries, so all they carry is the ME value taken from
                // their position in the list.
                panelKnobDeleg.SubDelegation = subdeleg;
                popDelegations.Add(event_item, panelKnobDeleg);
                // These subscriptions are not recorded in tidSubscriptionList, so ResetTIDs never
                // unsubscribes them.
                UCPPProviderFactory.PanelInstance.Subscribe(event_item);
            }
        }

        /// <summary>
        /// Fills the table for one workplace prefix. surfaceType must be exactly "MISS", "MISS1" or
        /// "MISS2"; with any other value every entry is built and then dropped, because no table
        /// matches. All TIDs must be unique across the helpers, since a duplicate key throws and
        /// stops the rest of this sequence.
        /// </summary>
        public void PopulatePOPDelegationsFunc(string surfaceType)
        {
            // Every helper reads counts from Frame.Instance.ResourceModel at call time. The model
            // therefore has to be ready first, and later count changes do not resize tables that
            // are already built.
            PopulateKeyerModeDeleg(surfaceType);
            PopulateMEModeDeleg(surfaceType);
            PopulateMEVidProc_Key(surfaceType);
            PopulateMEVidProc_Background(surfaceType);
            PopulateMEVidProc_Aux(surfaceType);
            PopulateMatchDef(surfaceType);
            PopulateMatchDef_Aux(surfaceType);
            // Source memory gives one fixed TID per surface, unlike the per-ME loops around it.
            // The switched-preview entry is added the same way from inside PopulateSafeTitle.
            PopulateSourceMemory(surfaceType);
            PopulateEMEMDeleg(surfaceType);
            PopulateSafeTitle(surfaceType);
            PopulateWipeModePriDeleg(surfaceType);
            // The primary and secondary wipe-mode builders differ only in the PRIMARY or SECONDARY
            // segment and in the partition number of the DID, 1 or 2.
            PopulateWipeModeSecDeleg(surfaceType);
            PopulateMEModeMultiFunctionDeleg(surfaceType);
            PopulateChannelMultiFunctionDeleg(surfaceType);
            PopulateKeyerChromaKey(surfaceType);
            PopulateKeyerWipe(surfaceType);
            PopulateWipePriPatternDeleg(surfaceType);
            PopulateWipeSecPatternDeleg(surfaceType);
            PopulateWipeBothPatternDeleg(surfaceType);
            PopulateUserPriTransitionDeleg(surfaceType);
            PopulateUserSecTransitionDeleg(surfaceType);
            PopulateUserTransitionDeleg(surfaceType);
            PopulateKeyerPriorityDeleg(surfaceType);

            // Each of these menu-open entries subscribes its own exact TID. Each one adds a
            // separate subscription rather than sharing a wildcard pattern.
            AddPOPDeleg(surfaceType + ".MENUOPEN.AUX", "SWR:Source_Ops:Aux_Buses");
            AddPOPDeleg(surfaceType + ".MENUOPEN.MACRO.CATALOG", "SWR:Macros:Catalog");
            AddPOPDeleg(surfaceType + ".MENUOPEN.MACRO.CONTROL", "SWR:Macros:Run");
            AddPOPDeleg(surfaceType + ".MENUOPEN.MACRO.ATTACH", "SWR:Macros:Attach");
            AddPOPDeleg(surfaceType + ".MENUOPEN.ROUTER_ASSIGN", "SWR:Router:Control");
            AddPOPDeleg(surfaceType + ".MENUOPEN.TIMELINE", "SWR:E_MEM_Timeline:Timeline_View");
            AddPOPDeleg(surfaceType + ".MENUOPEN.RECALLRUN", "SWR:E_MEM_Timeline:Recall_Run");
            AddPOPDeleg(surfaceType + ".MENUOPEN.SINGLEDEVICE", "SWR:Devices:Event_List");
            AddPOPDeleg(surfaceType + ".MENUOPEN.MULTIDEVICE", "SWR:Devices:Control");
            // Despite its MENUDELEG segment, this goes through AddPOPDeleg, so it becomes a DPOP
            // entry whose pattern is its own TID.
            AddPOPDeleg(surfaceType + ".MENUDELEG.SHADOW", "SWR:iDPM:Borderline");

            // The MENUOPEN transform entries become DPOP delegations. The same helpers called
            // again with MENUDELEG further down create SPOP entries under different keys, so
            // running both sets does not collide.
            PopulateiDPMTransformModeDelegs(surfaceType, "MENUOPEN");
            Populate2DPMTransformModeDelegs(surfaceType, "MENUOPEN");
            PopulateeDPMTransformModeDelegs(surfaceType, "MENUOPEN");
            PopulateeDPMiDPMTransformModeDelegs(surfaceType, "MENUOPEN");
            PopulateeDPM2DPMTransformModeDelegs(surfaceType, "MENUOPEN");


            // From here on, the builders create SPOP entries under MENUDELEG TIDs. They carry a
            // target without the DPOP type that the MENUOPEN entries get.
            PopulateKeyerSPOPDeleg(surfaceType);
            PopulateUserPriTransSPOPDeleg(surfaceType);
            PopulateUserSecTransSPOPDeleg(surfaceType);
            PopulateUserTransSPOPDeleg(surfaceType);
            PopulateWipeSecTransSPOPDeleg(surfaceType);
            PopulateWipePriTransSPOPDeleg(surfaceType);
            PopulateWipeBothTransSPOPDeleg(surfaceType);
            PopulateMESPOPDeleg(surfaceType);
            PopulateKeyerMultiSPOPDeleg(surfaceType);
            PopulateBackgroundSPOPDeleg(surfaceType);
            PopulateChannelMultiSPOPDeleg(surfaceType);

            PopulateiDPMTransformModeDelegs(surfaceType, "MENUDELEG");
            Populate2DPMTransformModeDelegs(surfaceType, "MENUDELEG");
            PopulateeDPMTransformModeDelegs(surfaceType, "MENUDELEG");
            PopulateeDPMiDPMTransformModeDelegs(surfaceType, "MENUDELEG");
            PopulateeDPM2DPMTransformModeDelegs(surfaceType, "MENUDELEG");
        }

        /// <summary>
        /// Adds one MacroSPOP delegation per panel button widget, straight into the active table.
        /// Like the knob entries, these are lost on a workplace switch.
        /// </summary>
        public void PopulatePanelButtonEvents(IList<Widget> widgets)
        {
            // Collects the TIDs subscribed during this call only. The list is discarded when the
            // method returns.
            List<string> panelButtonEvents = new List<string>();

            // Widgets are handled in list order, and that order decides which widget's IDs are
            // kept when several share a TID.
            foreach (Widget item in widgets)
            {
                // The TID is derived from all four widget IDs. The widget ID itself is used only
                // here and is not stored in the parameter groups below.
                string panelButtonEvent = PanelHelper.GetButtonEventTID(item.WorkplaceID, item.GroupID, item.ModuleID, item.WidgetID);

                // Several widgets can map to the same event TID. Only the first one is kept; later
                // ones are ignored, not replaced.
                if (!popDelegations.ContainsKey(panelButtonEvent))
                {
                    // Every button entry gets the MacroSPOP type, and no MenuID is set on it.
                    POPDelegation bpDeleg = new POPDelegation(panelButtonEvent, POPType.MacroSPOP);
                    SubDelegation subDeleg = new SubDelegation();
                    // The IDs are stored as strings in the parameter groups, for example workplace
                    // 2, group 1, module 3 become "2", "1", "3".
                    subDeleg.ParameterGroup1 = item.WorkplaceID.ToString();
                    subDeleg.ParameterGroup2 = item.GroupID.ToString();
                    subDeleg.ParameterGroup3 = item.ModuleID.ToString();
                    bpDeleg.SubDelegation = subDeleg;
                    popDelegations.Add(panelButtonEvent, bpDeleg);

                    // panelButtonEvents is local, so this check only stops duplicates within this
                    // call. Anything already in the table is skipped by the ContainsKey test
                    // above.
                    if (!panelButtonEvents.Contains(panelButtonEvent))
                    {
                        UCPPProviderFactory.PanelInstance.Subscribe(panelButtonEvent);
                        panelButtonEvents.Add(panelButtonEvent);
                    }
                }

                panelButtonEvent = null;
            }
        }

        /// <summary>
        /// Switches the active table to another workplace. The order is: unsubscribe the old
        /// distinct patterns, replace the table, then subscribe the new patterns. If nothing is
        /// unsubscribed first, the old workplace's events keep arriving.
        /// </summary>
        public void ResetTIDs(E_Workplace whatWorkplaceAmI)
        {
            // Unsubscribe, swap and resubscribe share this try. If one step throws, the later
            // steps are skipped, and the panel can be left with the old patterns removed and the
            // new ones not yet subscribed.
            try
            {
                // Asking for the current workplace does nothing at all, not even a resubscribe.
                if (currentWorkplace != whatWorkplaceAmI)
                {
                    // An empty active table, as before PopulatePOPDelegations when nothing else
                    // has been added, has nothing to unsubscribe, so this pass is skipped.
                    if (popDelegations.Count > 0)
                    {
                        // The list is first reused to collect the old table's distinct patterns,
                        // so each pattern is unsubscribed once even when many entries share it.
                        tidSubscriptionList.Clear();
                        foreach (var item in popDelegations)
                        {
                            if (!tidSubscriptionList.Contains(item.Value.TIDSubscription) && item.Value.TIDSubscription != null)
                            {
                                // With 5 MEs and 4 keyers, the 20 keyer-mode entries share one
                                // pattern, so for them this runs once rather than 20 times.
                                UnSubscribeTID(item.Value.TIDSubscription);
                                tidSubscriptionList.Add(item.Value.TIDSubscription);
                            }
                        }
                    }

                    // The table of the requested workplace is copied in.
                    if (whatWorkplaceAmI == E_Workplace.MISS)
                    {
                        // The clear comes only after the unsubscribe pass above, because that pass
                        // needs the old entries in order to find their patterns.
                        popDelegations.Clear();
                        foreach (var deleg in popDelegationsMISS)
                        {
                            // The copied values are the same objects as in popDelegationsMISS, and
                            // the workplace table itself is left intact for later swaps.
                            popDelegations.Add(deleg.Key, deleg.Value);
                        }
                    }
                    else if (whatWorkplaceAmI == E_Workplace.MISS1)
                    {
                        popDelegations.Clear();
                        foreach (var deleg in popDelegationsMISS1)
                        {
                            popDelegations.Add(deleg.Key, deleg.Value);
                        }
                    }
                    else if (whatWorkplaceAmI == E_Workplace.MISS2)
                    {
                        // If whatWorkplaceAmI holds a value outside the three enum members, none
                        // of these branches runs. The old table then stays, and its patterns are
                        // subscribed again below.
                        popDelegations.Clear();
                        foreach (var deleg in popDelegationsMISS2)
                        {
                            popDelegations.Add(deleg.Key, deleg.Value);
                        }
                    }

                    // populate the subscriptions list
                    tidSubscriptionList.Clear();
                    // The list is cleared and refilled with the new table's distinct patterns, so
                    // the next swap unsubscribes exactly these.
                    foreach (var item in popDelegations)
                    {
                        if (!tidSubscriptionList.Contains(item.Value.TIDSubscription) && item.Value.TIDSubscription != null)
                        {
                            SubscribeTID(item.Value.TIDSubscription);
                            tidSubscriptionList.Add(item.Value.TIDSubscription);
                        }
                    }
                }
                // This is also set when no swap happened. An exception in the block above skips
                // this line, so the old workplace is still recorded.
                currentWorkplace = whatWorkplaceAmI;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. A caller can only tell a failed switch from a
                // successful one by reading currentWorkplace afterwards.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Registers a plain menu-open trigger whose subscription pattern is its own TID, so no
        /// wildcard is involved. The target table is chosen from the first TID segment, and an
        /// unknown prefix is dropped silently.
        /// </summary>
        private void AddPOPDeleg(string tid, string menuID)
        {
            // Every entry made here is DPOP whatever its TID says, so even the MENUDELEG.SHADOW
            // trigger opens its menu.
            POPDelegation aPOPDeleg = new POPDelegation(tid, POPType.DPOP);
            aPOPDeleg.MenuID = menuID;
            aPOPDeleg.TIDSubscription = tid;

            // For "MISS2.MENUOPEN.AUX", parts[0] is "MISS2", so the entry goes to
            // popDelegationsMISS2.
            string[] parts = tid.Split('.');
            // A TID with no dot splits into one part, the whole TID. That part matches no prefix,
            // so the entry is dropped.
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(aPOPDeleg.TID, aPOPDeleg);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(aPOPDeleg.TID, aPOPDeleg);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(aPOPDeleg.TID, aPOPDeleg);
        }

        /// <summary>
        /// Builds per-keyer and per-partition iDPM transform triggers for every ME. For N MEs and K
        /// keyers this adds N*K*24 keyer entries plus N*2*24 partition entries for each sPOPType.
        /// </summary>
        private void PopulateiDPMTransformModeDelegs(string surfaceType, string POPType)
        {
            // NumberOfMEPerFrame is read on every loop test; with zero MEs neither loop runs and
            // nothing is added. With 5 MEs and 4 keyers the keyer block adds 5*4*24 = 480 entries
            // but only 24 distinct patterns, because each pattern covers every ME and keyer.
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                // Keyer indices are 0-based here. The helper adds 1 for both the TID and the DID,
                // so keyer index 0 becomes KEY1 and Keyer1.
                for (int keyerIndex = 0; keyerIndex < Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    // The twelve plain functions come first. Their TIDs end in the function name
                    // with no SOURCE or TARGET segment.
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCELOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "3DLOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "ROTATION");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SPIN");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "AXIS");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "ASPECT");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SKEW");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "PERSPECTIVE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "2DLOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "PRIMARYGOAL");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SECONDARYGOAL");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "LOCATE");
                    // SOURCE calls pass raw names such as "SIZE_LOCATE", and the helper normalises
                    // them. This call gives "...KEY1.SOURCE.SOURCELOCATE", which does not collide
                    // with the plain "...KEY1.SOURCELOCATE" because of the extra segment.
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "SIZE_LOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "3D_LOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "ROTATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "SPIN");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "AXIS");
                    // LOCATE is not in the normalisation list, so this SOURCE entry keeps the name
                    // LOCATE in its TID and ParameterGroup1.
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "LOCATE");
                    // TARGET calls mirror the six SOURCE calls and produce a separate set of keys
                    // and patterns.
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "SIZE_LOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "3D_LOCATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "ROTATE");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "SPIN");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "AXIS");
                    PopulateiDPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "TARGET", "LOCATE");
                }
            }

            // Partition entries use the same 24 functions but have no keyer. With 5 MEs this block
            // adds 5*2*24 = 240 entries and 48 distinct patterns, because the partition name is
            // written literally into each pattern.
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                // The partition count is fixed at 2: index 0 becomes PRIMGLOBAL and index 1
                // becomes SECGLOBAL.
                for (int partitionIndex = 0; partitionIndex < 2; partitionIndex++)
                {
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCELOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "3DLOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "ROTATION");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SPIN");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "AXIS");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "ASPECT");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SKEW");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "PERSPECTIVE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "2DLOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "PRIMARYGOAL");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SECONDARYGOAL");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "SIZE_LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "3D_LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "ROTATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "SPIN");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "AXIS");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "SIZE_LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "3D_LOCATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "ROTATE");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "SPIN");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "AXIS");
                    PopulateiDPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "TARGET", "LOCATE");
                }
            }
        }

        /// <summary>
        /// This has the same shape as the iDPM builder but lists no TARGET fields, so 2DPM keyer
        /// entries cover 18 functions instead of 24.
        /// </summary>
        private void Populate2DPMTransformModeDelegs(string surfaceType, string POPType)
        {
            // The keyer loop is 0-based like the iDPM one. With 5 MEs and 4 keyers it adds 5*4*18
            // = 360 entries that share 18 patterns.
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 0; keyerIndex < Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCELOCATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "3DLOCATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "ROTATION");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SPIN");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "AXIS");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "ASPECT");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SKEW");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "PERSPECTIVE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "2DLOCATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "PRIMARYGOAL");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SECONDARYGOAL");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "LOCATE");
                    // SOURCE entries get ParameterGroup3 "SOURCE" and ParameterGroup6 "2DPM" from
                    // the field overload of the 2DPM helper.
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "SIZE_LOCATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "3D_LOCATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "ROTATE");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "SPIN");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "AXIS");
                    Populate2DPMTransformModeDeleg(surfaceType, POPType, meIndex, keyerIndex, "SOURCE", "LOCATE");
                }
            }

            // Partition entries cover 18 functions for each of the two partitions, which gives 36
            // patterns per call and, with 5 MEs, 180 entries.
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int partitionIndex = 0; partitionIndex < 2; partitionIndex++)
                {
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCELOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "3DLOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "ROTATION");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SPIN");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "AXIS");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "ASPECT");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SKEW");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "PERSPECTIVE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "2DLOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "PRIMARYGOAL");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SECONDARYGOAL");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "LOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "SIZE_LOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "3D_LOCATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "ROTATE");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "SPIN");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "AXIS");
                    Populate2DPMTransformModeDelegPart(surfaceType, POPType, meIndex, partitionIndex, "SOURCE", "LOCATE");
                }
            }
        }

        /// <summary>
        /// The channel loop runs from 0 and each helper adds 1. The partition block does not depend
        /// on the channel and always targets EDPM1.
        /// </summary>
        private void PopulateeDPMTransformModeDelegs(string surfaceType, string POPType)
        {
            // The channel loop is 0-based. The helper shifts it to a 1-based channel for both TID
            // and DID, so index 0 gives CHANNEL1 and kDIDEDPM1Channel1.
            for (int channelIndex = 0; channelIndex < Frame.Instance.ResourceModel.NumberOfEDPMChannel; channelIndex++)
            {
                // Only the twelve plain functions are built for eDPM channels here; there are no
                // SOURCE or TARGET variants.
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCELOCATE");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "3DLOCATE");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ROTATION");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SPIN");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "AXIS");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ASPECT");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SKEW");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PERSPECTIVE");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "2DLOCATE");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PRIMARYGOAL");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SECONDARYGOAL");
                PopulateeDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "LOCATE");
            }

            // This runs once per call, not once per ME or channel. It adds exactly 2*12 = 24
            // entries, and each is subscribed under its own TID.
            for (int partitionIndex = 0; partitionIndex < 2; partitionIndex++)
            {
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCELOCATE");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "3DLOCATE");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ROTATION");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SPIN");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "AXIS");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ASPECT");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SKEW");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PERSPECTIVE");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "2DLOCATE");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PRIMARYGOAL");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SECONDARYGOAL");
                PopulateeDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "LOCATE");
            }
        }

        /// <summary>
        /// Builds iDPM-over-eDPM triggers for 24 functions per channel and per partition, with TIDs
        /// under "IDPM.EDPM". With 2 channels it adds 48 channel entries sharing 24 patterns, plus
        /// 48 partition entries that are each subscribed under their own TID.
        /// </summary>
        private void PopulateeDPMiDPMTransformModeDelegs(string surfaceType, string POPType)
        {
            for (int channelIndex = 0; channelIndex < Frame.Instance.ResourceModel.NumberOfEDPMChannel; channelIndex++)
            {
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCELOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "3DLOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ROTATION");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SPIN");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "AXIS");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ASPECT");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SKEW");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PERSPECTIVE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "2DLOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PRIMARYGOAL");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SECONDARYGOAL");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "SIZE_LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "3D_LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "ROTATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "SPIN");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "AXIS");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "SIZE_LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "3D_LOCATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "ROTATE");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "SPIN");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "AXIS");
                PopulateeDPMiDPMTransformModeDeleg(surfaceType, POPType, channelIndex, "TARGET", "LOCATE");
            }

            for (int partitionIndex = 0; partitionIndex < 2; partitionIndex++)
            {
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCELOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "3DLOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ROTATION");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SPIN");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "AXIS");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ASPECT");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SKEW");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PERSPECTIVE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "2DLOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PRIMARYGOAL");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SECONDARYGOAL");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "SIZE_LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "3D_LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "ROTATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "SPIN");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "AXIS");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "SIZE_LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "3D_LOCATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "ROTATE");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "SPIN");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "AXIS");
                PopulateeDPMiDPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "TARGET", "LOCATE");
            }
        }

        /// <summary>
        /// Same structure with the 18 2DPM functions. With 2 channels, 36 channel entries share 18
        /// patterns, and each of the 36 partition entries is subscribed under its own TID.
        /// </summary>
        private void PopulateeDPM2DPMTransformModeDelegs(string surfaceType, string POPType)
        {
            for (int channelIndex = 0; channelIndex < Frame.Instance.ResourceModel.NumberOfEDPMChannel; channelIndex++)
            {
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCELOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "3DLOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ROTATION");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SPIN");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "AXIS");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "ASPECT");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SKEW");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PERSPECTIVE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "2DLOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "PRIMARYGOAL");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SECONDARYGOAL");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "LOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "SIZE_LOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "3D_LOCATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "ROTATE");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "SPIN");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "AXIS");
                PopulateeDPM2DPMTransformModeDeleg(surfaceType, POPType, channelIndex, "SOURCE", "LOCATE");
            }

            for (int partitionIndex = 0; partitionIndex < 2; partitionIndex++)
            {
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCELOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "3DLOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ROTATION");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SPIN");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "AXIS");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "ASPECT");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SKEW");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PERSPECTIVE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "2DLOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "PRIMARYGOAL");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SECONDARYGOAL");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "LOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "SIZE_LOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "3D_LOCATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "ROTATE");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "SPIN");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "AXIS");
                PopulateeDPM2DPMTransformModeDelegPart(surfaceType, POPType, partitionIndex, "SOURCE", "LOCATE");
            }
        }

        /// <summary>
        /// Builds one keyer-scoped iDPM transform trigger. The delegation is keyed by its concrete
        /// TID but subscribed through a wildcard pattern. With 5 MEs and 4 keyers, ME0/keyer index
        /// 2 gives TID "...IDPM.ME0.KEY3.ROTATION" and pattern
        /// "...IDPM.ME[me:0-4].KEY[key:1-4].ROTATION".
        /// </summary>
        private void PopulateiDPMTransformModeDeleg(string surfaceType, string sPOPType, int meIndex, int keyerIndex, string function)
        {
            // globalME is the highest 0-based ME index and globalKey is the number of 1-based
            // keyers. With 5 MEs and 4 keyers the ranges become "me:0-4" and "key:1-4".
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            int globalKey = Frame.Instance.ResourceModel.NumberOfMEKeyer;

            // The pattern depends only on surface, type, counts and function. Every ME and keyer
            // for this function therefore shares it, and the subscription pass subscribes it once.
            string tempTID = surfaceType + "." + sPOPType + ".IDPM.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + globalKey.ToString() + "]." + function;
            string tempMEIndex = meIndex.ToString();
            // Keyer numbers in TIDs start at 1, while the loop index starts at 0.
            string tempKeyIndex = (keyerIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".IDPM.ME" + tempMEIndex + ".KEY" + tempKeyIndex + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            // The DID uses the remapped ME: ME0 becomes kDIDME4, ME4 becomes kDIDME5, other MEs
            // keep their number.
            // Enum.Parse throws if the resulting name does not exist in E_DID.
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", GetMEDIDIndex(meIndex), keyerIndex + 1));
            // ParameterGroup1 gets the function name exactly as passed, because this overload does
            // no normalising. The callers here pass names that are already in the short form, such
            // as "3DLOCATE".
            subDelegation.ParameterGroup1 = function;
            // ME holds the remapped number, not the panel index: ME0 stores 4 and ME2 stores 2.
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup2 = "KEY";

            // A MENUOPEN trigger opens the menu (DPOP). Any other sPOPType, including MENUDELEG,
            // only delegates (SPOP).
            POPType newPOPType = POPType.SPOP;
            // The comparison is exact and case-sensitive, so only "MENUOPEN" gives DPOP.
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            // The table key is the concrete TID, while matching uses the pattern, so a single
            // subscribed pattern stands for many entries.
            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            // parts[0] is the surface prefix, so routing here agrees with surfaceType. With an
            // unknown prefix the entry is built and then dropped.
            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// This overload adds a SOURCE or TARGET field segment. The function name is normalised
        /// first, so both the TID and ParameterGroup1 use the normalised form; for example
        /// "SIZE_LOCATE" gives "...KEY1.SOURCE.SOURCELOCATE".
        /// </summary>
        private void PopulateiDPMTransformModeDeleg(string surfaceType, string sPOPType, int meIndex, int keyerIndex, string field, string function)
        {
            // Because the name is normalised first, both the TID and ParameterGroup1 carry the
            // short name. Two calls with the same field, one passing "3D_LOCATE" and one passing
            // "3DLOCATE", reach the same key, and the second Add throws.
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            int globalKey = Frame.Instance.ResourceModel.NumberOfMEKeyer;

            // The field segment sits between keyer and function in both the pattern and the TID,
            // as in "...KEY[key:1-4].TARGET.ROTATION".
            string tempTID = surfaceType + "." + sPOPType + ".IDPM.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + globalKey.ToString() + "]." + field + "." + function;
            string tempMEIndex = meIndex.ToString();
            string tempKeyIndex = (keyerIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".IDPM.ME" + tempMEIndex + ".KEY" + tempKeyIndex + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", GetMEDIDIndex(meIndex), keyerIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup2 = "KEY";
            // Only SOURCE and TARGET are recognised. Any other field leaves ParameterGroup3 unset.
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }
            // Unlike the overload without a field, this one marks the entry with ParameterGroup6
            // "IDPM".
            subDelegation.ParameterGroup6 = "IDPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Builds one keyer-scoped 2DPM trigger the same way as the iDPM version, with "2DPM" in
        /// the TID and pattern and ParameterGroup6 set to "2DPM". For ME4 and keyer index 0 the TID
        /// is "...2DPM.ME4.KEY1.&lt;function&gt;" and the DID is "kDIDME5Keyer1".
        /// </summary>
        private void Populate2DPMTransformModeDeleg(string surfaceType, string sPOPType, int meIndex, int keyerIndex, string function)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            int globalKey = Frame.Instance.ResourceModel.NumberOfMEKeyer;

            string tempTID = surfaceType + "." + sPOPType + ".2DPM.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + globalKey.ToString() + "]." + function;
            string tempMEIndex = meIndex.ToString();
            string tempKeyIndex = (keyerIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".2DPM.ME" + tempMEIndex + ".KEY" + tempKeyIndex + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", GetMEDIDIndex(meIndex), keyerIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "KEY";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            // The 2DPM entries open the iDPM transform menu. ParameterGroup6 is what tells them
            // apart.
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Field variant of the 2DPM keyer trigger. It normalises the function name, adds the
        /// SOURCE or TARGET segment, and sets ParameterGroup3 from the field; the caller in this
        /// class passes only SOURCE.
        /// </summary>
        private void Populate2DPMTransformModeDeleg(string surfaceType, string sPOPType, int meIndex, int keyerIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            int globalKey = Frame.Instance.ResourceModel.NumberOfMEKeyer;

            string tempTID = surfaceType + "." + sPOPType + ".2DPM.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + globalKey.ToString() + "]." + field + "." + function;
            string tempMEIndex = meIndex.ToString();
            string tempKeyIndex = (keyerIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".2DPM.ME" + tempMEIndex + ".KEY" + tempKeyIndex + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", GetMEDIDIndex(meIndex), keyerIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup2 = "KEY";
            // Contains is used rather than equality, so any field text that includes "SOURCE" is
            // treated as SOURCE.
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }
            subDelegation.ParameterGroup6 = "2DPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Maps a panel ME index to the ME number used in DID names. 0 becomes 4 and 4 becomes 5,
        /// so 1 to 3 stay 1 to 3. This is the same mapping as inside the Populate*Deleg helpers.
        /// </summary>
        private int GetMEDIDIndex(int meIndex)
        {
            // Indices other than 0 and 4 pass through unchanged. With six MEs, index 5 also maps
            // to 5, the same DID number as index 4, but the TIDs still differ because they use the
            // raw index.
            if (meIndex == 0)
                return 4;
            else if (meIndex == 4)
                return 5;
            else
                return meIndex;
        }

        /// <summary>
        /// Builds a partition-scoped iDPM trigger. A partitionIndex other than 0 or 1 leaves an
        /// empty segment in the TID, giving "...ME0..ROTATION".
        /// </summary>
        private void PopulateiDPMTransformModeDelegPart(string surfaceType, string sPOPType, int meIndex, int partitionIndex, string function)
        {
            string tempMEIndex = meIndex.ToString();
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            // Only the ME has a wildcard here; the partition name is literal. PRIMGLOBAL and
            // SECGLOBAL entries for the same function are therefore subscribed under two different
            // patterns.
            string tempTID = surfaceType + "." + sPOPType + ".IDPM.ME[me:0-" + globalME.ToString() + "]." + tempTransPartition + "." + function;
            string tid = surfaceType + "." + sPOPType + ".IDPM.ME" + tempMEIndex + "." + tempTransPartition + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            // The partition number in the DID is 1-based: index 0 gives "kDIDME4Partition1" for
            // ME0.
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}", GetMEDIDIndex(meIndex), partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            // ME stores the remapped number as for keyer entries. No keyer value is set on
            // partition entries.
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup6 = "IDPM";
            // "PART" in ParameterGroup2, in place of "KEY", is what marks these entries as
            // partition targets.
            subDelegation.ParameterGroup2 = "PART";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Field variant of the iDPM partition trigger. ME2, partition index 1, SOURCE and
        /// "SIZE_LOCATE" give TID "...IDPM.ME2.SECGLOBAL.SOURCE.SOURCELOCATE" and DID
        /// "kDIDME2Partition2".
        /// </summary>
        private void PopulateiDPMTransformModeDelegPart(string surfaceType, string sPOPType, int meIndex, int partitionIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempMEIndex = meIndex.ToString();
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + "." + sPOPType + ".IDPM.ME[me:0-" + globalME.ToString() + "]." + tempTransPartition + "." + field + "." + function;
            string tid = surfaceType + "." + sPOPType + ".IDPM.ME" + tempMEIndex + "." + tempTransPartition + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}", GetMEDIDIndex(meIndex), partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup2 = "PART";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }
            subDelegation.ParameterGroup6 = "IDPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// 2DPM partition trigger with a field segment. ME0, partition 0, SOURCE and "ROTATE" give
        /// "...2DPM.ME0.PRIMGLOBAL.SOURCE.ROTATION" and DID "kDIDME4Partition1".
        /// </summary>
        private void Populate2DPMTransformModeDelegPart(string surfaceType, string sPOPType, int meIndex, int partitionIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempMEIndex = meIndex.ToString();
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + "." + sPOPType + ".2DPM.ME[me:0-" + globalME.ToString() + "]." + tempTransPartition + "." + field + "." + function;
            string tid = surfaceType + "." + sPOPType + ".2DPM.ME" + tempMEIndex + "." + tempTransPartition + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}", GetMEDIDIndex(meIndex), partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup2 = "PART";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }
            subDelegation.ParameterGroup6 = "2DPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// 2DPM partition trigger without a field. As in the iDPM version, the pattern keeps the
        /// partition name literal, so each function contributes two patterns.
        /// </summary>
        private void Populate2DPMTransformModeDelegPart(string surfaceType, string sPOPType, int meIndex, int partitionIndex, string function)
        {
            string tempMEIndex = meIndex.ToString();
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + "." + sPOPType + ".2DPM.ME[me:0-" + globalME.ToString() + "]." + tempTransPartition + "." + function;
            string tid = surfaceType + "." + sPOPType + ".2DPM.ME" + tempMEIndex + "." + tempTransPartition + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}", GetMEDIDIndex(meIndex), partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ME = GetMEDIDIndex(meIndex);
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "PART";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "SWR:iDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// eDPM partition triggers have no ME or channel segment. The TID itself is the
        /// subscription pattern, and the DID is always on EDPM1.
        /// </summary>
        private void PopulateeDPMTransformModeDelegPart(string surfaceType, string sPOPType, int partitionIndex, string function)
        {
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            // Called with MISS1, MENUOPEN, partition index 0 and "SKEW", this gives
            // "MISS1.MENUOPEN.EDPM.PRIMGLOBAL.SKEW", which is both the key and the pattern.
            string tid = surfaceType + "." + sPOPType + ".EDPM." + tempTransPartition + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            // The DID names partition 1 or 2 of EDPM1. No ME value is set on this SubDelegation.
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition{0}", partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup2 = "PART";
            // This eDPM-only trigger is tagged "IDPM" in ParameterGroup6, the same tag the
            // iDPM-over-eDPM builder uses.
            subDelegation.ParameterGroup6 = "IDPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            // eDPM entries open "eDPM:eDPM:Transform" rather than the iDPM menu that the ME-based
            // builders use.
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tid;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// iDPM-over-eDPM partition trigger without a field. Its TID, which is also its pattern,
        /// has an "IDPM" segment before "EDPM", so it cannot collide with the plain eDPM partition
        /// keys.
        /// </summary>
        private void PopulateeDPMiDPMTransformModeDelegPart(string surfaceType, string sPOPType, int partitionIndex, string function)
        {
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            string tid = surfaceType + "." + sPOPType + ".IDPM.EDPM." + tempTransPartition + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition{0}", partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "IDPM";
            subDelegation.ParameterGroup2 = "PART";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tid;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Field variant of the iDPM-over-eDPM partition trigger. Partition index 1, TARGET and
        /// "AXIS" give "...IDPM.EDPM.SECGLOBAL.TARGET.AXIS" with DID "kDIDEDPM1Partition2".
        /// </summary>
        private void PopulateeDPMiDPMTransformModeDelegPart(string surfaceType, string sPOPType, int partitionIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            string tid = surfaceType + "." + sPOPType + ".IDPM.EDPM." + tempTransPartition + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition{0}", partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "IDPM";
            subDelegation.ParameterGroup2 = "PART";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tid;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// 2DPM-over-eDPM partition trigger with a field. It tags ParameterGroup6 with "2DPM" and,
        /// like the other eDPM partition builders, subscribes under the exact TID.
        /// </summary>
        private void PopulateeDPM2DPMTransformModeDelegPart(string surfaceType, string sPOPType, int partitionIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            string tid = surfaceType + "." + sPOPType + ".2DPM.EDPM." + tempTransPartition + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition{0}", partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "PART";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tid;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// 2DPM-over-eDPM partition trigger without a field. ParameterGroup3 is never set here.
        /// </summary>
        private void PopulateeDPM2DPMTransformModeDelegPart(string surfaceType, string sPOPType, int partitionIndex, string function)
        {
            string tempTransPartition = string.Empty;
            if (partitionIndex == 0)
            {
                tempTransPartition = "PRIMGLOBAL";
            }
            else if (partitionIndex == 1)
            {
                tempTransPartition = "SECGLOBAL";
            }

            string tid = surfaceType + "." + sPOPType + ".2DPM.EDPM." + tempTransPartition + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Partition{0}", partitionIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "PART";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tid;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Builds a per-channel eDPM trigger. With 2 channels, channel index 1 gives TID
        /// "...EDPM.CHANNEL2.ROTATION" and pattern "...EDPM.CHANNEL[channel:1-2].ROTATION".
        /// </summary>
        private void PopulateeDPMTransformModeDeleg(string surfaceType, string sPOPType, int channelIndex, string function)
        {
            // The upper bound of the pattern is the channel count itself, because channel numbers
            // in TIDs start at 1; with 2 channels the range is "channel:1-2".
            string tempTID = surfaceType + "." + sPOPType + ".EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "]." + function;
            string tempChannelIndex = (channelIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".EDPM.CHANNEL" + tempChannelIndex + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            // The channel number in the DID is 1-based, matching the TID, and is always on EDPM1.
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex + 1));
            subDelegation.ParameterGroup1 = function;
            // Channel entries use "KEY" in ParameterGroup2, the same marker that the ME keyer
            // entries use.
            subDelegation.ParameterGroup2 = "KEY";
            subDelegation.ParameterGroup6 = "IDPM";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// iDPM-over-eDPM channel trigger without a field. The channels share one pattern per
        /// function, for example "...IDPM.EDPM.CHANNEL[channel:1-2].SPIN" with two channels.
        /// </summary>
        private void PopulateeDPMiDPMTransformModeDeleg(string surfaceType, string sPOPType, int channelIndex, string function)
        {
            string tempTID = surfaceType + "." + sPOPType + ".IDPM.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "]." + function;
            string tempChannelIndex = (channelIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".IDPM.EDPM.CHANNEL" + tempChannelIndex + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "IDPM";
            subDelegation.ParameterGroup2 = "KEY";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Field variant of the iDPM-over-eDPM channel trigger. It normalises the name, so channel
        /// index 0 with SOURCE and "3D_LOCATE" gives "...IDPM.EDPM.CHANNEL1.SOURCE.3DLOCATE".
        /// </summary>
        private void PopulateeDPMiDPMTransformModeDeleg(string surfaceType, string sPOPType, int channelIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempTID = surfaceType + "." + sPOPType + ".IDPM.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "]." + field + "." + function;
            string tempChannelIndex = (channelIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".IDPM.EDPM.CHANNEL" + tempChannelIndex + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "IDPM";
            subDelegation.ParameterGroup2 = "KEY";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// 2DPM-over-eDPM channel trigger without a field, tagged "2DPM" in ParameterGroup6 and
        /// sharing one pattern per function across channels.
        /// </summary>
        private void PopulateeDPM2DPMTransformModeDeleg(string surfaceType, string sPOPType, int channelIndex, string function)
        {
            string tempTID = surfaceType + "." + sPOPType + ".2DPM.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "]." + function;
            string tempChannelIndex = (channelIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".2DPM.EDPM.CHANNEL" + tempChannelIndex + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "KEY";

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Field variant of the 2DPM-over-eDPM channel trigger. The caller in this class passes
        /// only SOURCE fields.
        /// </summary>
        private void PopulateeDPM2DPMTransformModeDeleg(string surfaceType, string sPOPType, int channelIndex, string field, string function)
        {
            if (function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if (function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if (function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if (function.Equals("ROTATE"))
                function = "ROTATION";

            string tempTID = surfaceType + "." + sPOPType + ".2DPM.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "]." + field + "." + function;
            string tempChannelIndex = (channelIndex + 1).ToString(); // b/c is index is off when populating the TIDs
            string tid = surfaceType + "." + sPOPType + ".2DPM.EDPM.CHANNEL" + tempChannelIndex + "." + field + "." + function;

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex + 1));
            subDelegation.ParameterGroup1 = function;
            subDelegation.ParameterGroup6 = "2DPM";
            subDelegation.ParameterGroup2 = "KEY";
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }

            POPType newPOPType = POPType.SPOP;
            if (sPOPType.Equals("MENUOPEN"))
                newPOPType = POPType.DPOP;

            POPDelegation popDelegation = new POPDelegation(tid, newPOPType);
            popDelegation.MenuID = "eDPM:eDPM:Transform";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            string[] parts = tid.Split('.');
            if (parts[0] == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (parts[0] == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Registers keyer mode-menu triggers for every ME and keyer, here with a 1-based keyer
        /// loop. All of them share one wildcard subscription pattern.
        /// </summary>
        private void PopulateKeyerModeDeleg(string surfaceType)
        {
            // The pattern is built once before the loops because it depends on neither ME nor
            // keyer, and every entry below gets this same string.
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].MODE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                // Unlike the transform builders, this loop runs keyers from 1, so keyerIndex goes
                // straight into both the TID and the DID.
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    // For MISS1, ME3 and keyer 2 the key is "MISS1.MENUOPEN.ME3.KEY2.MODE".
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".MODE", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Keyer:Mode";
                    // The ME number for the DID is remapped: 0 becomes 4 and 4 becomes 5, with
                    // others unchanged. For example ME0/KEY2 gives "kDIDME4Keyer2". A resulting
                    // name missing from E_DID makes Enum.Parse throw, which stops the whole
                    // population.
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    // Routing here goes by surfaceType directly rather than by splitting the TID;
                    // the two give the same result for these prefixes.
                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers chroma-key triggers for every ME and keyer. They open the same keyer mode menu
        /// and target the same keyer DIDs as the MODE entries, and differ from them only in the
        /// CHROMAKEY suffix of the TID and pattern.
        /// </summary>
        private void PopulateKeyerChromaKey(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].CHROMAKEY";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".CHROMAKEY", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Keyer:Mode";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// This builds keyer priority triggers but is never called from PopulatePOPDelegationsFunc.
        /// PopulateKeyerPriorityDeleg is the one that is called.
        /// </summary>
        private void PopulateKeyerPriority(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].PRIORITY";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".PRIORITY", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Keyer:Mode";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers per-keyer wipe triggers that all share one WIPE pattern. Each targets its
        /// keyer's DID; for example ME0 with KEY1 gives "kDIDME4Keyer1".
        /// </summary>
        private void PopulateKeyerWipe(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].WIPE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".WIPE", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers primary-wipe mode triggers, two per ME, all under one pattern. ME0 with WIPE2
        /// gives DID "kDIDME4Partition1TransWipe2".
        /// </summary>
        private void PopulateWipeModePriDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            // The wipe count is fixed at 2 in both the pattern and the loop.
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].PRIMARY.WIPE[wipe:1-2].MODE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".PRIMARY.WIPE" + wpiIndex.ToString() + ".MODE", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    // Primary wipe triggers use partition 1; the secondary builder below uses
                    // partition 2.
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 1, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Secondary counterpart of the primary wipe-mode builder. ME4 with WIPE1 gives
        /// "kDIDME5Partition2TransWipe1" under the SECONDARY pattern.
        /// </summary>
        private void PopulateWipeModeSecDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].SECONDARY.WIPE[wipe:1-2].MODE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".SECONDARY.WIPE" + wpiIndex.ToString() + ".MODE", POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 2, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers one ME mode trigger per ME. The DID names the ME alone: ME2 gives "kDIDME2"
        /// and ME0 gives "kDIDME4".
        /// </summary>
        private void PopulateMEModeDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].MODE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".MODE", POPType.DPOP);
                popDelegation.MenuID = "SWR:ME:Mode";
                int tempME = meIndex;
                // temp hack
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 5;

                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", tempME));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers eDPM channel mode triggers that open the eDPM keyer mode menu. With 2 channels
        /// it adds CHANNEL1 and CHANNEL2, targeting kDIDEDPM1Channel1 and kDIDEDPM1Channel2 under
        /// one pattern; with no channels the loop adds nothing, so that pattern is never
        /// subscribed.
        /// </summary>
        private void PopulateChannelMultiFunctionDeleg(string surfaceType)
        {
            // eDPM channels are 1-based in this loop, so channelIndex goes straight into the TID
            // and DID without an offset.
            string tempTID = surfaceType + ".MENUOPEN.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "].MODE";
            for (int channelIndex = 1; channelIndex <= Frame.Instance.ResourceModel.NumberOfEDPMChannel; channelIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.EDPM.CHANNEL" + channelIndex.ToString() + ".MODE", POPType.DPOP);
                popDelegation.MenuID = "eDPM:Keyer:Mode";
                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers a bare ME trigger for each ME that opens the ME mode menu with the ME's DID.
        /// Keys such as "MISS1.MENUOPEN.ME2" do not clash with the ".MODE" keys from
        /// PopulateMEModeDeleg.
        /// </summary>
        private void PopulateMEModeMultiFunctionDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            // This pattern has no trailing segment. It matches the bare ME trigger, as in
            // "MISS1.MENUOPEN.ME2".
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString(), POPType.DPOP);
                popDelegation.MenuID = "SWR:ME:Mode";
                int tempME = meIndex;
                // temp hack
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 5;

                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", tempME));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers one EMEM trigger per ME that opens the timeline edit menu with the ME's DID.
        /// The EMEM segment comes before the ME, as in "MISS1.MENUOPEN.EMEM.ME1".
        /// </summary>
        private void PopulateEMEMDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.EMEM.ME[me:0-" + globalME.ToString() + "]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.EMEM.ME" + meIndex.ToString(), POPType.DPOP);
                popDelegation.MenuID = "SWR:E_MEM_Timeline:Timeline_Edit";
                int tempME = meIndex;
                // temp hack
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 5;

                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", tempME));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers video-proc triggers per ME and keyer, tagged "ME &amp; Keyer" in SpopType.
        /// With 5 MEs and 4 keyers this adds 20 entries under one pattern.
        /// </summary>
        private void PopulateMEVidProc_Key(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].VIDEO_PROC";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".VIDEO_PROC", POPType.DPOP);
                    popDelegation.MenuID = "SWR:ME:Video_Proc";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    subDelegation.SpopType = "ME & Keyer";
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers video-proc triggers for each ME background bus, with the suffix taken from
        /// bkgdDic. Unlike most builders, the pattern is rebuilt inside the loop because it
        /// contains that suffix.
        /// </summary>
        private void PopulateMEVidProc_Background(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string popStr = string.Empty;
            string tempTID = string.Empty;
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int bkgdIndex = 0; bkgdIndex < Frame.Instance.ResourceModel.NumberOfMEBackground; bkgdIndex++)
                {
                    // With bkgdIndex 1 on ME2, the TID is "MISS1.MENUOPEN.ME2.BGDB.VIDEO_PROC",
                    // because the dictionary value supplies the dot.
                    popStr = string.Format("{0}.MENUOPEN.ME{1}{2}.VIDEO_PROC", surfaceType, meIndex.ToString(), bkgdDic[bkgdIndex]);
                    // The pattern varies with the background but not with the ME. With 5 MEs and 4
                    // backgrounds there are 20 entries and 4 distinct patterns.
                    tempTID =  String.Format("{0}.MENUOPEN.ME[me:0-{1}]{2}.VIDEO_PROC", surfaceType, globalME.ToString(), bkgdDic[bkgdIndex]);
                    POPDelegation popDelegation = new POPDelegation(popStr, POPType.DPOP);
                    popDelegation.MenuID = "SWR:ME:Video_Proc";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    // The DID targets the ME as a whole. Which background was pressed travels only
                    // in the Background field below.
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", tempME));
                    subDelegation.SpopType = "ME & Background";
                    // Background holds the 0-based index, the same key used to look up the suffix.
                    subDelegation.Background = bkgdIndex;
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }


            }

            tempTID = null;
        }

        /// <summary>
        /// Registers video-proc triggers for aux buses, tagged "Aux Only". No DID or aux number is
        /// set on the SubDelegation; the aux number appears only in the TID.
        /// </summary>
        private void PopulateMEVidProc_Aux(string surfaceType)
        {
            // The aux range is fixed at 1 to 64 and does not come from the resource model.
            string tempTID = surfaceType + ".MENUOPEN.AUX[aux:1-64].VIDEO_PROC";
            // The bound is written as < 65, which gives exactly 64 entries, AUX1 to AUX64,
            // matching the pattern's range.
            for (int auxIndex = 1; auxIndex < 65; auxIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.AUX" + auxIndex.ToString() + ".VIDEO_PROC", POPType.DPOP);
                popDelegation.MenuID = "SWR:ME:Video_Proc";
                SubDelegation subDelegation = new SubDelegation();
                subDelegation.SpopType = "Aux Only";
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;
                
                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers match-definition triggers per ME, each opening the match-definition menu with
        /// that ME's DID, under one shared pattern.
        /// </summary>
        private void PopulateMatchDef(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].MATCH_DEF";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".MATCH_DEF", POPType.DPOP);
                popDelegation.MenuID = "SWR:Source_Ops:Set_Match_Def";
                int tempME = meIndex;
                // temp hack
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 5;

                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", tempME));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Aux match-definition triggers for AUX1 to AUX64. Like the aux video-proc ones, they
        /// share a single pattern with a fixed range.
        /// </summary>
        private void PopulateMatchDef_Aux(string surfaceType)
        {
            string tempTID = surfaceType + ".MENUOPEN.AUX[aux:1-64].MATCH_DEF";
            for (int auxIndex = 1; auxIndex < 65; auxIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.AUX" + auxIndex.ToString() + ".MATCH_DEF", POPType.DPOP);
                popDelegation.MenuID = "SWR:Source_Ops:Set_Match_Def";
                // Aux match-definition entries carry no SubDelegation, so no target is set on
                // them.
                popDelegation.TIDSubscription = tempTID;
                
                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers safe-title triggers per ME that open the suite preferences menu. The target is
        /// passed through ParameterGroup1 and ME rather than through a DID.
        /// </summary>
        private void PopulateSafeTitle(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].SAFE_TITLE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".SAFE_TITLE", POPType.DPOP);
                popDelegation.MenuID = "SWR:User_Setups:Suite_Prefs";
                // Safe-title ME values use another mapping: meIndex - 1, except 0 becomes 4 and 4
                // becomes 3. So ME1 gives 0, ME2 gives 1, and ME0 gives 4.
                int tempME = meIndex - 1;
                // With a sixth ME, index 5 would store 4, the same value that ME0 gets.
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 3;

                SubDelegation subDelegation = new SubDelegation();
                // ParameterGroup1 carries a page path rather than a function name. The
                // source-memory builder uses the same scheme with its own suffix.
                subDelegation.ParameterGroup1 = "SWR:User_Setups:Suite_Prefs:SafeTitle";
                subDelegation.ME = tempME;
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            // The switched-preview entry is added once per surface as part of the safe-title set.
            PopulateSwitchPreview(surfaceType);

            tempTID = null;
        }

        /// <summary>
        /// Adds the single switched-preview safe-title trigger for a surface. Its TID is also its
        /// pattern, so it is subscribed exactly, with no wildcard.
        /// </summary>
        private void PopulateSwitchPreview(string surfaceType)
        {
            string tempTID = surfaceType + ".MENUOPEN.SWITCHED_PREVIEW.SAFE_TITLE";

            POPDelegation popDelegation = new POPDelegation(tempTID, POPType.DPOP);
            popDelegation.MenuID = "SWR:User_Setups:Suite_Prefs";

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.ParameterGroup1 = "SWR:User_Setups:Suite_Prefs:SafeTitle";
            // ME 5 is the fixed value used for the switched-preview safe-title trigger.
            subDelegation.ME = 5;
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            if (surfaceType == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);

            tempTID = null;
        }

        /// <summary>
        /// Adds one source-memory trigger per surface that opens suite preferences on the
        /// source-memory page. It sets no DID and no ME.
        /// </summary>
        private void PopulateSourceMemory(string surfaceType)
        {
            string tempTID = surfaceType + ".MENUOPEN.SOURCE_MEMORY";

            POPDelegation popDelegation = new POPDelegation(tempTID, POPType.DPOP);
            popDelegation.MenuID = "SWR:User_Setups:Suite_Prefs";

            SubDelegation subDelegation = new SubDelegation();
            subDelegation.ParameterGroup1 = "SWR:User_Setups:Suite_Prefs:SourceMemory";
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            if (surfaceType == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);

            tempTID = null;
        }

        /// <summary>
        /// Registers primary wipe-transition triggers, two per ME, whose TIDs end in the wipe
        /// number with nothing after it, as in "MISS1.MENUOPEN.ME1.PRIMARY.WIPETRANS2".
        /// </summary>
        private void PopulateWipePriPatternDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].PRIMARY.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".PRIMARY.WIPETRANS" + wpiIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    // This uses the same partition-1 DID scheme as the primary wipe-mode entries,
                    // so ME1 WIPETRANS2 and ME1 WIPE2 MODE both target
                    // kDIDME1Partition1TransWipe2.
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 1, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Secondary wipe-transition triggers. They use partition 2, so ME3 with wipe 1 gives
        /// "kDIDME3Partition2TransWipe1".
        /// </summary>
        private void PopulateWipeSecPatternDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].SECONDARY.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".SECONDARY.WIPETRANS" + wpiIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 2, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers wipe-transition triggers under a BOTH segment. Each one still targets a single
        /// partition DID.
        /// </summary>
        private void PopulateWipeBothPatternDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].BOTH.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".BOTH.WIPETRANS" + wpiIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    // "Both" wipe triggers use partition 1, the same as the primary ones.
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 1, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers primary user-transition triggers, six per ME, under one pattern. ME2 with user
        /// 5 gives key "...ME2.PRIMARY.USERTRANS5" and DID "kDIDME2Part1UserTrans5".
        /// </summary>
        private void PopulateUserPriTransitionDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].PRIMARY.USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                // The user count is fixed at 6 in both the loop and the pattern range.
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".PRIMARY.USERTRANS" + userIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    // The DID name uses "Part", not "Partition", for user transitions. Changing
                    // that prefix changes which E_DID member is looked up.
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part{1}UserTrans{2}", tempME, 1, userIndex));
                    // ME is one less than the remapped DID number: ME0 gives 3 and ME4 gives 4.
                    subDelegation.ME = tempME - 1;
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Secondary user-transition triggers use partition 2 in the DID and the same ME value as
        /// the primary builder. For example, ME1 gives DID "kDIDME1Part2UserTrans1" and ME 0.
        /// </summary>
        private void PopulateUserSecTransitionDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].SECONDARY.USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".SECONDARY.USERTRANS" + userIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part{1}UserTrans{2}", tempME, 2, userIndex));
                    subDelegation.ME = tempME - 1;
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// User-transition triggers without a partition segment. The DID format writes Part1
        /// directly, so ME2 USERTRANS3 targets "kDIDME2Part1UserTrans3", the same DID as the
        /// primary entry for ME2 user 3.
        /// </summary>
        private void PopulateUserTransitionDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".USERTRANS" + userIndex.ToString(), POPType.DPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part1UserTrans{1}", tempME, userIndex));
                    subDelegation.ME = tempME - 1;
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers one key-priority trigger per ME that opens the keyer priority menu. ME3 gives
        /// key "...ME3.KEYPRIORITY" and DID "kDIDME3Keyer1".
        /// </summary>
        private void PopulateKeyerPriorityDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUOPEN.ME[me:0-" + globalME.ToString() + "].KEYPRIORITY";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUOPEN.ME" + meIndex.ToString() + ".KEYPRIORITY", POPType.DPOP);
                popDelegation.MenuID = "SWR:Keyer:Priority";
                int tempME = meIndex;
                // temp hack
                if (meIndex == 0)
                    tempME = 4;
                else if (meIndex == 4)
                    tempME = 5;

                SubDelegation subDelegation = new SubDelegation();
                // The priority trigger is bound to keyer 1 of its ME.
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, 1));
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP counterpart of the keyer mode triggers, under MENUDELEG. The DIDs match the
        /// MENUOPEN entries, and SpopType is "All Keyers".
        /// </summary>
        private void PopulateKeyerSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].MODE";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
                {
                    // Keys differ from those of the keyer mode builder only in MENUDELEG, so both
                    // sets can live in one table; here an example key is
                    // "MISS1.MENUDELEG.ME0.KEY1.MODE".
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".KEY" + keyerIndex.ToString() + ".MODE", POPType.SPOP);
                    popDelegation.MenuID = "SWR:Keyer:Mode";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", tempME, keyerIndex));
                    subDelegation.SpopType = "All Keyers";
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers keyer triggers that do not depend on the ME, one per keyer. They set neither a
        /// DID nor a MenuID, only the keyer number and SpopType "Keyer Only".
        /// </summary>
        private void PopulateKeyerMultiSPOPDeleg(string surfaceType)
        {
            // The pattern has only a keyer wildcard. With 4 keyers it is
            // "MISS1.MENUDELEG.KEY[key:1-4].MODE" for MISS1.
            string tempTID = surfaceType + ".MENUDELEG.KEY[key:1-" + Frame.Instance.ResourceModel.NumberOfMEKeyer.ToString() + "].MODE";
            for (int keyerIndex = 1; keyerIndex <= Frame.Instance.ResourceModel.NumberOfMEKeyer; keyerIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.KEY" + keyerIndex.ToString() + ".MODE", POPType.SPOP);
                SubDelegation subDelegation = new SubDelegation();
                // Keyer is 0-based here (KEY1 gives 0), while the channel builder below stores the
                // 1-based channel number in the same field.
                subDelegation.Keyer = keyerIndex - 1;
                subDelegation.SpopType = "Keyer Only";
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers eDPM channel SPOP triggers. Each carries the channel DID and the 1-based
        /// channel number in Keyer; for example CHANNEL2 gives kDIDEDPM1Channel2 and Keyer 2. No
        /// MenuID is set.
        /// </summary>
        private void PopulateChannelMultiSPOPDeleg(string surfaceType)
        {
            string tempTID = surfaceType + ".MENUDELEG.EDPM.CHANNEL[channel:1-" + Frame.Instance.ResourceModel.NumberOfEDPMChannel.ToString() + "].MODE";
            for (int channelIndex = 1; channelIndex <= Frame.Instance.ResourceModel.NumberOfEDPMChannel; channelIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.EDPM.CHANNEL" + channelIndex.ToString() + ".MODE", POPType.SPOP);
                SubDelegation subDelegation = new SubDelegation();
                subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDEDPM1Channel{0}", channelIndex));
                subDelegation.Keyer = channelIndex;
                subDelegation.SpopType = "Channel Only";
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        private void PopulateBackgroundSPOPDeleg(string surfaceType)
        {
            // The bus count comes from NumberOfMEBackground, not from the ME count. The loop
            // variable is a bus index even though it is named meIndex.
            int bkgdME = Frame.Instance.ResourceModel.NumberOfMEBackground - 1;
            // With 4 backgrounds the pattern is "...BUSDELEG.BUS[bus:0-3]". Bus numbers start at 0
            // in both the TID and the pattern.
            string tempTID = surfaceType + ".MENUDELEG.BUSDELEG.BUS[bus:0-" + bkgdME.ToString() + "]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEBackground; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.BUSDELEG.BUS" + meIndex.ToString(), POPType.SPOP);
                SubDelegation subDelegation = new SubDelegation();
                // Background stores the 0-based bus number unchanged. No DID or MenuID is set for
                // these entries.
                subDelegation.Background = meIndex;
                subDelegation.SpopType = "Background Only";
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// Registers ME-only SPOP triggers under MENUDELEG. They carry only an ME value and
        /// SpopType "ME Only", with no DID or MenuID.
        /// </summary>
        private void PopulateMESPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString(), POPType.SPOP);
                // This uses yet another ME mapping: meIndex - 1, except 0 becomes 3 and 4 stays 4.
                // So ME1 gives 0, ME3 gives 2, and ME0 gives 3.
                int tempME = meIndex - 1;
                // With a sixth ME, index 5 would store 4, the same value that ME4 gets.
                if (meIndex == 0)
                    tempME = 3;
                else if (meIndex == 4)
                    tempME = 4;

                SubDelegation subDelegation = new SubDelegation();
                subDelegation.ME = tempME;
                subDelegation.SpopType = "ME Only";
                popDelegation.SubDelegation = subDelegation;
                popDelegation.TIDSubscription = tempTID;

                if (surfaceType == "MISS")
                    popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS1")
                    popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                else if (surfaceType == "MISS2")
                    popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP user-transition triggers without a partition segment. As in the MENUOPEN builder,
        /// the DID format writes Part1 directly, and no ME value is set here.
        /// </summary>
        private void PopulateUserTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".USERTRANS" + userIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part1UserTrans{1}", tempME, userIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP primary user-transition triggers: partition-1 DIDs, six users per ME, all under one
        /// shared pattern.
        /// </summary>
        private void PopulateUserPriTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].PRIMARY.USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".PRIMARY.USERTRANS" + userIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part{1}UserTrans{2}", tempME, 1, userIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP secondary user-transition triggers with partition-2 DIDs. ME0 with user 6 gives
        /// "kDIDME4Part2UserTrans6".
        /// </summary>
        private void PopulateUserSecTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].SECONDARY.USERTRANS[user:1-6]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int userIndex = 1; userIndex <= 6; userIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".SECONDARY.USERTRANS" + userIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:ME:User_Trans";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Part{1}UserTrans{2}", tempME, 2, userIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP primary wipe-transition triggers. Their DIDs use partition 1, as in the MENUOPEN
        /// primary builder.
        /// </summary>
        private void PopulateWipePriTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].PRIMARY.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".PRIMARY.WIPETRANS" + wpiIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 1, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP secondary wipe-transition triggers with partition-2 DIDs. ME2 with wipe 2 gives
        /// "kDIDME2Partition2TransWipe2".
        /// </summary>
        private void PopulateWipeSecTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].SECONDARY.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".SECONDARY.WIPETRANS" + wpiIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 2, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// SPOP triggers for the BOTH wipe transitions. Like their MENUOPEN counterparts, they use
        /// partition-1 DIDs.
        /// </summary>
        private void PopulateWipeBothTransSPOPDeleg(string surfaceType)
        {
            int globalME = Frame.Instance.ResourceModel.NumberOfMEPerFrame - 1;
            string tempTID = surfaceType + ".MENUDELEG.ME[me:0-" + globalME.ToString() + "].BOTH.WIPETRANS[wipe:1-2]";
            for (int meIndex = 0; meIndex < Frame.Instance.ResourceModel.NumberOfMEPerFrame; meIndex++)
            {
                for (int wpiIndex = 1; wpiIndex <= 2; wpiIndex++)
                {
                    POPDelegation popDelegation = new POPDelegation(surfaceType + ".MENUDELEG.ME" + meIndex.ToString() + ".BOTH.WIPETRANS" + wpiIndex.ToString(), POPType.SPOP);
                    popDelegation.MenuID = "SWR:Wipes:Patterns";
                    int tempME = meIndex;
                    // temp hack
                    if (meIndex == 0)
                        tempME = 4;
                    else if (meIndex == 4)
                        tempME = 5;

                    SubDelegation subDelegation = new SubDelegation();
                    subDelegation.DID = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Partition{1}TransWipe{2}", tempME, 1, wpiIndex));
                    popDelegation.SubDelegation = subDelegation;
                    popDelegation.TIDSubscription = tempTID;

                    if (surfaceType == "MISS")
                        popDelegationsMISS.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS1")
                        popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
                    else if (surfaceType == "MISS2")
                        popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
                }
            }

            tempTID = null;
        }

        /// <summary>
        /// This is not called from PopulatePOPDelegationsFunc. It registers device-independent
        /// transform triggers with no ME, keyer or channel segment.
        /// </summary>
        private void PopulateiDPMTransformSPOPDeleg(string surfaceType)
        {
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.SOURCE", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM.TARGET", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "ASPECT");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "SKEW");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "PERSPECTIVE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "2D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "CROP");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "CROP_SOFTNESS");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "SHADOW");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "SHADOW_COLOR");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "IDPM", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM.SOURCE", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "ASPECT");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "SKEW");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "PERSPECTIVE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "2D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "CROP");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "CROP_SOFTNESS");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "SHADOW");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "SHADOW_COLOR");
            PopulateTransformSPOPDeleg(surfaceType, "SWR", "2DPM", "LOCATE");
        }

        private void Populate2DPMTransformSPOPDeleg(string surfaceType)
        {
        }

        private void PopulateEDPMTransformSPOPDeleg(string surfaceType)
        {
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.SOURCE", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM.TARGET", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "ASPECT");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "SKEW");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "PERSPECTIVE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "2D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "CROP");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "CROP_SOFTNESS");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "SHADOW");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "SHADOW_COLOR");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "IDPM", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "SIZE_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "3D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "ROTATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "SPIN");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "AXIS");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM.SOURCE", "LOCATE");

            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "ASPECT");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "SKEW");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "PERSPECTIVE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "2D_LOCATE");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "CROP");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "CROP_SOFTNESS");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "SHADOW");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "SHADOW_COLOR");
            PopulateTransformSPOPDeleg(surfaceType, "EDPM", "2DPM", "LOCATE");
        }

        /// <summary>
        /// The TID is built before the function name is normalised. The key keeps the raw name,
        /// such as "...IDPM.SOURCE.SIZE_LOCATE", while ParameterGroup1 gets "SOURCELOCATE". Within
        /// one surface, SWR and EDPM calls with the same field and function produce the same TID,
        /// so the second Add would throw.
        /// </summary>
        private void PopulateTransformSPOPDeleg(string surfaceType, string menuType, string field, string function)
        {
            string tempTID = surfaceType + ".MENUDELEG." + field + "." + function;

            POPDelegation popDelegation = new POPDelegation(tempTID, POPType.SPOP);

            if(function.Equals("SIZE_LOCATE"))
                function = "SOURCELOCATE";
            else if(function.Equals("3D_LOCATE"))
                function = "3DLOCATE";
            else if(function.Equals("2D_LOCATE"))
                function = "2DLOCATE";
            else if(function.Equals("ROTATE"))
                function = "ROTATION";

            SubDelegation subDelegation = new SubDelegation();

            subDelegation.ParameterGroup1 = function;
            subDelegation.SpopType = "Transform Only";
            // The menu type is copied only into ParameterGroup5. "SWR" becomes "SWR" and "EDPM"
            // becomes "eDPM"; any other value leaves it unset.
            if (menuType.Contains("SWR"))
            {
                subDelegation.ParameterGroup5 = "SWR";
            }
            else if (menuType.Contains("EDPM"))
            {
                subDelegation.ParameterGroup5 = "eDPM";
            }
            if (field.Contains("SOURCE"))
            {
                subDelegation.ParameterGroup3 = "SOURCE";
            }
            else if (field.Contains("TARGET"))
            {
                subDelegation.ParameterGroup3 = "TARGET";
            }
            popDelegation.SubDelegation = subDelegation;
            popDelegation.TIDSubscription = tempTID;

            if (surfaceType == "MISS")
                popDelegationsMISS.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS1")
                popDelegationsMISS1.Add(popDelegation.TID, popDelegation);
            else if (surfaceType == "MISS2")
                popDelegationsMISS2.Add(popDelegation.TID, popDelegation);
        }

        /// <summary>
        /// Every panel subscription made through the subscription list goes through here, so each
        /// call must be matched by an UnSubscribeTID on a workplace switch.
        /// </summary>
        private void SubscribeTID(string tid)
        {
            // The subscription is held by UCPPProviderFactory.PanelInstance, not by this class.
            // Within this class, only UnSubscribeTID undoes it.
            UCPPProviderFactory.PanelInstance.Subscribe(tid);
        }

        private void UnSubscribeTID(string tid)
        {
            // Called only from ResetTIDs, which passes each distinct pattern of the outgoing table
            // once.
            UCPPProviderFactory.PanelInstance.UnSubscribe(tid);
        }

        #endregion // Methods
    }
}
