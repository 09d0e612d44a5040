/*
 * Models one character's short-term memory as a bounded list of MemObjectGroup items, backed by a
 * LongTermMemory instance it owns. Init must be called first: it sets up the long-term store and
 * sizes the list from the order and discipline scores. ToSTM scores each incoming item from its
 * sense type, context levels and the personality fields. It then either reinforces a matching
 * entry in the list, strengthens a known long-term concept, or pushes a new entry at the front and
 * trims the tail. MemTimeCheck, fed elapsed time, runs decay passes that promote entries of
 * strength 10 or more to long-term memory and weaken the rest until they drop out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RealMemory_Lib_SA
{
    internal class ShortTermMemory
    {
        //new variable, depends on manager attributes
        private int maxMemObjects = 7;
        /// <summary>
        /// These limits bound maxMemObjects only in the clamp at the end of Init. Changing them
        /// later does not alter a maxMemObjects value that has already been computed.
        /// </summary>
        private int lowMemLimit = 5;
        private int highMemLimit = 9;
        /// <summary>
        /// The newest entry sits at index 0 because ToSTM inserts at the front, so the tail holds
        /// the oldest entry; that entry is the one dropped when capacity is exceeded.
        /// </summary>
        private List<MemObjectGroup> STMStack = new List<MemObjectGroup>();
        /// <summary>
        /// Scratch lists filled during one decay pass of MemTimeCheck and cleared after it. Removal
        /// is deferred so the stack is not changed while it is being walked by index.
        /// </summary>
        private List<MemObjectGroup> stackRemoval = new List<MemObjectGroup>();
        private List<MemObjectGroup> stackToLTM = new List<MemObjectGroup>();
        private List<string> charsInvolved = new List<string>();
        /// <summary>
        /// Working strength of the item being scored in ToSTM; each call resets it from
        /// incomingMemStrength before adding bonuses.
        /// </summary>
        private float thisMemStrength = 5f;
        private float incomingMemStrength = 5f;
        private bool reinforced;
        private bool isEmotive;
        /// <summary>
        /// Seconds of accumulated time that make up one decay pass in MemTimeCheck.
        /// </summary>
        private float numSecsBetChecks = 4f;
        /// <summary>
        /// Owned long-term store; Init must run before any call that reaches it.
        /// </summary>
        private LongTermMemory myLTM = new LongTermMemory();
        private string myName;
        private string myTag;
        //variables to re-evaluate max mem, incoming strength with changes to manager attributes
        private float myOrder;
        private float myDiscipline;
        private float myDepression;
        private float myTrust;
        private float myPosEmo;
        private float myCompetence;
        private float myAnxiety;
        /// <summary>
        /// Time accumulated toward the next decay pass; reset to zero after any pass runs.
        /// </summary>
        private float timeBetweenChecks;
        private static Dictionary<string, int> hc;
        private void Start()
        {
        }
        /// <summary>
        /// Initialises the long-term store, copies the personality scores, then adjusts
        /// maxMemObjects relative to its current value and clamps it to lowMemLimit..highMemLimit
        /// before passing the result to the long-term store. Because the adjustment is relative,
        /// the starting value of maxMemObjects (7 unless overridden) matters.
        /// </summary>
        public void Init(string charTag, string charName, bool createNew = false, float myNewOrder = 50f, float myNewDiscipline = 50f, float myNewDepression = 50f, float myNewTrust = 50f, float myNewPosEmo = 50f, float myNewCompetence = 50f, float myNewAnxiety = 50f, string initialPath = "", string savePath = "")
        {
            myLTM.Init(charName, createNew, initialPath, savePath);
            myOrder = myNewOrder;
            myDiscipline = myNewDiscipline;
            myDepression = myNewDepression;
            myTrust = myNewTrust;
            myPosEmo = myNewPosEmo;
            myCompetence = myNewCompetence;
            myAnxiety = myNewAnxiety;
            // Worked example: order 95 gives +2 (7 to 9) and discipline 85 gives +1 (10), which
            // the clamp cuts to 9. Order 5 gives -2 (5) and discipline 10 gives -1 (4), which the
            // clamp raises to 5. Middle scores leave 7.
            if (myOrder >= 90f)
                maxMemObjects += 2;
            else
            {
                if (myOrder >= 70f)
                    ++maxMemObjects;
                else
                {
                    if (myOrder <= 10f)
                        maxMemObjects -= 2;
                    else
                    {
                        if (myOrder <= 30f)
                            --maxMemObjects;
                    }
                }
            }
            if (myDiscipline >= 80f)
                ++maxMemObjects;
            else
            {
                if (myDiscipline <= 20f)
                    --maxMemObjects;
            }
            // The two checks are exclusive: a value above highMemLimit is set to it, otherwise a
            // value below lowMemLimit is raised to it.
            if (maxMemObjects > highMemLimit)
                maxMemObjects = highMemLimit;
            else
            {
                if (maxMemObjects < lowMemLimit)
                    maxMemObjects = lowMemLimit;
            }
            // The long-term store receives the clamped capacity, so it must be set after the
            // clamp.
            myLTM.SetMaxMemObjects(maxMemObjects);
        }
        public void SaveLTM()
        {
            myLTM.SaveLTM();
        }
        public void SaveStories()
        {
            myLTM.SaveStories();
        }
        public void SaveListTypesEmos()
        {
            myLTM.SaveListTypesEmos();
        }
        /// <summary>
        /// Scores an incoming memory, then resolves it in this order: reinforce a matching
        /// short-term entry, strengthen a known long-term concept, or add a new short-term entry.
        /// Every call ends with the capacity trim.
        /// </summary>
        public void ToSTM(string memoryItem, string senseType, List<MemConceptGroup> memConcept, List<ContextItems> memContextItems, int attentionLvl = 0, int environsLvl = 0, int motivationLvl = 0, string fromChara = "", int emoCharged = 0, string emoSaved = "none")
        {
            // Starting from incomingMemStrength (5 by default) keeps the result of one call from
            // carrying over into the next.
            thisMemStrength = incomingMemStrength;
            // Strings not listed here add nothing, since the switch has no default. Combinations
            // add more than single senses, with smell-bearing combinations generally ranking
            // higher, up to +6 for allFive.
            switch (senseType)
            {
                case "auditory":
                    ++thisMemStrength;
                    break;
                case "visual":
                    ++thisMemStrength;
                    break;
                case "smell":
                    thisMemStrength += 2f;
                    break;
                case "taste":
                    ++thisMemStrength;
                    break;
                case "touch":
                    ++thisMemStrength;
                    break;
                case "bothAV":
                    thisMemStrength += 2f;
                    break;
                case "bothVS":
                    thisMemStrength += 3f;
                    break;
                case "bothVTa":
                    thisMemStrength += 2f;
                    break;
                case "bothVTo":
                    thisMemStrength += 2f;
                    break;
                case "bothAS":
                    thisMemStrength += 3f;
                    break;
                case "bothATa":
                    thisMemStrength += 2f;
                    break;
                case "bothATo":
                    thisMemStrength += 2f;
                    break;
                case "bothSTa":
                    thisMemStrength += 3f;
                    break;
                case "bothSTo":
                    thisMemStrength += 3f;
                    break;
                case "bothTaTo":
                    thisMemStrength += 2f;
                    break;
                case "threeAVS":
                    thisMemStrength += 4f;
                    break;
                case "threeAVTa":
                    thisMemStrength += 3f;
                    break;
                case "threeAVTo":
                    thisMemStrength += 3f;
                    break;
                case "threeASTo":
                    thisMemStrength += 4f;
                    break;
                case "threeASTa":
                    thisMemStrength += 4f;
                    break;
                case "threeATaTo":
                    thisMemStrength += 3f;
                    break;
                case "threeVSTo":
                    thisMemStrength += 4f;
                    break;
                case "threeVSTa":
                    thisMemStrength += 4f;
                    break;
                case "threeVTaTo":
                    thisMemStrength += 3f;
                    break;
                case "threeSTaTo":
                    thisMemStrength += 4f;
                    break;
                case "fourAVSTa":
                    thisMemStrength += 5f;
                    break;
                case "fourAVSTo":
                    thisMemStrength += 5f;
                    break;
                case "fourAVTaTo":
                    thisMemStrength += 4f;
                    break;
                case "fourASTaTo":
                    thisMemStrength += 5f;
                    break;
                case "fourVSTaTo":
                    thisMemStrength += 5f;
                    break;
                case "allFive":
                    thisMemStrength += 6f;
                    break;
            }
            // For this and the next three switches, a level outside the listed values adds
            // nothing.
            switch (attentionLvl)
            {
                case -2:
                    thisMemStrength -= 2f;
                    break;
                case -1:
                    --thisMemStrength;
                    break;
                case 0:
                    break;
                case 1:
                    ++thisMemStrength;
                    break;
                case 2:
                    thisMemStrength += 2f;
                    break;
            }
            switch (environsLvl)
            {
                case -1:
                    --thisMemStrength;
                    break;
                case 0:
                    break;
                case 1:
                    ++thisMemStrength;
                    break;
            }
            switch (motivationLvl)
            {
                case -1:
                    --thisMemStrength;
                    break;
                case 0:
                    break;
                case 1:
                    ++thisMemStrength;
                    break;
            }
            this.isEmotive = false;
            // Only emoCharged 2 marks the item as emotive. Example: base 5, visual +1, attention 2
            // +2 and emoCharged 2 +3 give 11 before the personality adjustments.
            switch (emoCharged)
            {
                case -2:
                    thisMemStrength -= 3f;
                    break;
                case -1:
                    --thisMemStrength;
                    break;
                case 0:
                    break;
                case 1:
                    ++thisMemStrength;
                    break;
                case 2:
                    thisMemStrength += 3f;
                    this.isEmotive = true;
                    break;
            }
            // Each personality adjustment uses cascading thresholds, so only the highest band
            // reached applies. Depression 95 gives -3, not -5.
            if (myDepression >= 95f)
                thisMemStrength -= 3f;
            else
            {
                if (myDepression >= 85f)
                    thisMemStrength -= 2f;
            }
            // Example: trust 90, positive emotion 90 and depression 20 give 67.5 + 67.5 - 20 =
            // 115, which adds 1. Trust and positive emotion at 100 with depression 0 give 150,
            // which adds 2. All at 50 give 25, which adds nothing.
            float trustEmoScore = myTrust * 0.75f + myPosEmo * 0.75f - myDepression;
            if (trustEmoScore >= 138f)
                thisMemStrength += 2f;
            else
            {
                if (trustEmoScore >= 113f)
                    ++thisMemStrength;
            }
            if (myCompetence >= 95f)
                thisMemStrength += 2f;
            else
            {
                if (myCompetence >= 85f)
                    ++thisMemStrength;
            }
            // High anxiety weakens the memory and low anxiety strengthens it: 90 or more gives -2,
            // 70 or more gives -1, 10 or less gives +2, 30 or less gives +1, and anything in
            // between leaves it unchanged.
            if (myAnxiety >= 90f)
                thisMemStrength -= 2f;
            else
            {
                if (myAnxiety >= 70f)
                    --thisMemStrength;
                else
                {
                    if (myAnxiety <= 10f)
                        thisMemStrength += 2f;
                    else
                    {
                        if (myAnxiety <= 30f)
                            ++thisMemStrength;
                    }
                }
            }
            // Reinforcement is checked against the short-term list first. A match raises that
            // existing entry's strength by its own bonus, not by thisMemStrength, and blocks the
            // insert further down.
            this.reinforced = this.ReinforceMemory(memoryItem, memConcept, fromChara);
            if (this.reinforced)
                this.ShowStack();
            string mainItem = string.Empty;
            string subItem = string.Empty;
            // A text such as "a/b" is checked in long-term memory as main "a" and sub "b"; any
            // parts after the second slash are ignored.
            if (memoryItem.Contains("/"))
            {
                string[] itemParts = memoryItem.Split('/');
                mainItem = itemParts[0];
                subItem = itemParts[1];
            }
            else
                mainItem = memoryItem;
            bool mainKnown = myLTM.CheckConceptMatch(mainItem);
            bool subKnown = false;
            if (subItem != string.Empty)
                subKnown = myLTM.CheckConceptMatch(subItem);
            // relMatches counts how far the incoming concepts relate to long-term concepts. It is
            // used only when the main item is unknown.
            int relMatches = myLTM.CheckRelConMatch(memConcept);
            // A main item already known in long-term memory strengthens that long-term entry with
            // the computed strength. It also sets reinforced so no short-term copy is added.
            if (mainKnown)
            {
                int strengthenLevel = 2;
                myLTM.StrengthenExisting(mainItem, thisMemStrength, memConcept, strengthenLevel);
                this.reinforced = true;
            }
            else if (relMatches > 0 || subKnown)
            {
                // Example: two or more related concept matches give +2, and a known sub-item adds
                // another +2, so the item gains +4.
                if (relMatches >= 2)
                    thisMemStrength += 2f;
                else if (relMatches > 0)
                    ++thisMemStrength;
                if (subKnown)
                    thisMemStrength += 2f;
            }
            // The reinforced flag is consumed here and cleared, so the next call starts from false
            // whether or not an insert happened.
            if (!this.reinforced)
                STMStack.Insert(0, new MemObjectGroup() { memText = memoryItem, memStrength = thisMemStrength, memConcepts = memConcept, memEmotion = emoSaved, fromChara = fromChara, memContext = memContextItems });
            else
                this.reinforced = false;
            // At most one entry, the oldest at the tail, is removed per call. Under normal use the
            // list grows by one at a time, so one removal keeps it within maxMemObjects.
            if (STMStack.Count > maxMemObjects)
                STMStack.RemoveAt(maxMemObjects);
            this.ShowStack();
        }
        /// <summary>
        /// Looks for the first short-term entry whose text equals memoryText exactly. It merges the
        /// incoming concepts and properties into that entry, raises its strength by a bonus of 1 to
        /// 5, and returns true. It returns false when no text matches.
        /// </summary>
        private bool ReinforceMemory(string memoryText, List<MemConceptGroup> memoryRels, string fromChara)
        {
            int reinforceBonus = 0;
            int existingConceptCount = 0;
            int matchedConcepts = 0;
            int existingPropCount = 0;
            int matchedProps = 0;
            foreach (MemObjectGroup memObjectGroup in STMStack)
            {
                if (memoryText == memObjectGroup.memText)
                {
                    ++reinforceBonus;
                    // The count is taken before new concepts are appended below, so the concept
                    // ratio compares matches against the entry's original concepts only.
                    existingConceptCount = memObjectGroup.memConcepts.Count;
                    foreach (MemConceptGroup memoryRel in memoryRels)
                    {
                        // Concept names and property names are matched case-insensitively, while
                        // the text lookup above is case-sensitive.
                        int conceptIndex = memObjectGroup.memConcepts.FindIndex(nLTM => nLTM.memConcept.Equals(memoryRel.memConcept, StringComparison.OrdinalIgnoreCase));
                        // An incoming concept with no match is appended to the entry as the same
                        // object, not as a copy.
                        if (conceptIndex != -1)
                        {
                            ++matchedConcepts;
                            // Properties are counted when their concept matches, before any
                            // incoming properties are added, so additions in this call do not
                            // inflate the denominator.
                            existingPropCount += memObjectGroup.memConcepts[conceptIndex].memProperties.Count;
                            foreach (Properties memRelProps in memoryRel.memProperties)
                            {
                                int propIndex = memObjectGroup.memConcepts[conceptIndex].memProperties.FindIndex(nLTM => nLTM.propName.Equals(memRelProps.propName, StringComparison.OrdinalIgnoreCase));
                                if (propIndex != -1)
                                {
                                    ++matchedProps;
                                }
                                else
                                {
                                    // An unmatched property that shares propUr with an existing
                                    // property takes that slot instead of being added. It
                                    // overwrites the slot's name and strength only when the
                                    // existing strength is not greater. A property whose propUr
                                    // matches no slot is appended as a new copy.
                                    bool propReplaced = false;
                                    foreach (Properties memConceptProp in memObjectGroup.memConcepts[conceptIndex].memProperties)
                                    {
                                        if (memConceptProp.propUr == memRelProps.propUr)
                                        {
                                            if (memConceptProp.propStrength <= memRelProps.propStrength)
                                            {
                                                memConceptProp.propName = memRelProps.propName;
                                                memConceptProp.propStrength = memRelProps.propStrength;
                                            }
                                            propReplaced = true;
                                            break;
                                        }
                                    }
                                    if (!propReplaced)
                                        memObjectGroup.memConcepts[conceptIndex].memProperties.Add(new Properties()
                                        {
                                            propName = memRelProps.propName,
                                            propStrength = memRelProps.propStrength,
                                            propUr = memRelProps.propUr
                                        });
                                }
                            }
                        }
                        else
                            memObjectGroup.memConcepts.Add(memoryRel);
                    }
                    // A ratio defaults to 1 when its denominator is zero. So when no concept
                    // matched, existingPropCount stays 0 and the property ratio still earns the
                    // full +2.
                    float conceptRatio = 1f;
                    if (existingConceptCount != 0)
                        conceptRatio = (float)matchedConcepts / (float)existingConceptCount;
                    float propRatio = 1f;
                    if (existingPropCount != 0)
                        propRatio = (float)matchedProps / (float)existingPropCount;
                    // Example: 3 of 4 existing concepts matched gives 0.75, which is not above
                    // 0.75, so it adds nothing; 4 of 4 adds 2. With full property matches as well,
                    // the bonus reaches 1 + 2 + 2 = 5.
                    if (conceptRatio == 1f)
                        reinforceBonus += 2;
                    else if (conceptRatio > 0.75)
                        ++reinforceBonus;
                    if (propRatio == 1f)
                        reinforceBonus += 2;
                    else if (propRatio > 0.75)
                        ++reinforceBonus;
                    memObjectGroup.memStrength += reinforceBonus;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Adds elapsed time and runs one decay pass for each whole numSecsBetChecks interval it
        /// contains. It returns whether any short-term entries remain.
        /// </summary>
        public bool MemTimeCheck(float timePassed)
        {
            this.timeBetweenChecks += timePassed;
            // Example: with 4 seconds per pass and 9.5 seconds accumulated, two passes run, and
            // the reset below discards the leftover 1.5 seconds.
            int numChecks = (int)(this.timeBetweenChecks / numSecsBetChecks);
            if (numChecks > 0)
            {
                for (int check = 1; check <= numChecks; ++check)
                {
                    for (int i = STMStack.Count - 1; i >= 0; --i)
                    {
                        bool movedToLTM = false;
                        // An entry at 10 or more is promoted instead of decayed. An entry below 10
                        // only loses strength, so decay alone never promotes it.
                        if (STMStack[i].memStrength >= 10f)
                        {
                            stackToLTM.Add(STMStack[i]);
                            this.stackRemoval.Add(STMStack[i]);
                            movedToLTM = true;
                        }
                        if (!movedToLTM)
                        {
                            STMStack[i].memStrength -= 1f;
                            // An entry that reaches 0 or below is queued for removal rather than
                            // removed, so the indexed loop stays valid.
                            if (STMStack[i].memStrength <= 0f)
                                this.stackRemoval.Add(STMStack[i]);
                        }
                    }
                    if (stackToLTM.Count > 0)
                    {
                        // Promotion walks the tail first, so the oldest entries reach long-term
                        // memory first. Promoted entries are then removed from the list with the
                        // decayed-out ones.
                        foreach (MemObjectGroup memObjectGroup in stackToLTM)
                            MoveToLTM(memObjectGroup);
                        stackToLTM.Clear();
                    }
                    STMStack.RemoveAll(x => this.stackRemoval.Contains(x));
                    this.stackRemoval.Clear();
                }
                this.timeBetweenChecks = 0.0f;
            }
            this.ShowStack();
            return STMStack.Count != 0;
        }
        /// <summary>
        /// The new limits take effect only in the clamp of a later Init call; they do not change
        /// the current maxMemObjects.
        /// </summary>
        public void SetMemLimits(int loMem, int highMem)
        {
            lowMemLimit = loMem;
            highMemLimit = highMem;
        }
        /// <summary>
        /// Copies the entry's text, strength, concepts, context and emotion into the long-term
        /// store.
        /// </summary>
        public void MoveToLTM(MemObjectGroup memItemLTM)
        {
            myLTM.AddToLTM(memItemLTM.memText, memItemLTM.memStrength, memItemLTM.memConcepts, memItemLTM.memContext, memItemLTM.memEmotion);
        }
        /// <summary>
        /// Replaces the list of nearby characters. The marker "none" in the first slot clears it,
        /// and the array must have at least one element.
        /// </summary>
        public void CharactersInvolved(string[] charsNearby)
        {
            if (charsNearby[0] == "none")
                charsInvolved.Clear();
            else
            {
                charsInvolved.Clear();
                foreach (string str in charsNearby)
                {
                    charsInvolved.Add(str);
                }
            }
        }
        /// <summary>
        /// This method and the retrieval, story, context, toggle and maintenance methods below pass
        /// their arguments unchanged to the long-term store and return its result.
        /// </summary>
        public bool MemRetDoIKnow(string memText, bool changeOthers = false)
        {
            return myLTM.MemRetDoIKnow(memText, changeOthers);
        }
        public void MemRetAllKnown(string aboutX, ref string[] iKnow, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetAllKnown(aboutX, ref iKnow, interference, changeOthers);
        }
        public string MemRetOneKnown(string oneInfo, string aboutX, ref string[] propsAboutInfo, ref float[] propsAboutStrength, bool interference = false, bool changeOthers = false)
        {
            return myLTM.MemRetOneKnown(oneInfo, aboutX, ref propsAboutInfo, ref propsAboutStrength, interference, changeOthers);
        }
        public int MemRetInCat(string oneInfo, string inThisCat, bool changeOthers = false)
        {
            return myLTM.MemRetInCat(oneInfo, inThisCat, changeOthers);
        }
        public void MemRetInAnyCat(string oneInfo, ref string[] anyCats, ref float[] anyStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetInAnyCat(oneInfo, ref anyCats, ref anyStrength, interference, changeOthers);
        }
        public void MemRetWhatTypes(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetWhatTypes(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetWhatTypesBoth(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetWhatTypesBoth(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetTypesTwo(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetTypesTwo(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetTypesPlusUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetTypesPlusUr(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetWhatInUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetWhatInUr(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetWhatInAll(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            myLTM.MemRetWhatInAll(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }
        public void MemRetAllConcepts(ref string[] allConcepts, bool interference = false)
        {
            myLTM.MemRetAllConcepts(ref allConcepts, interference);
        }
        public void MemRetAllNonUrConcepts(ref string[] allNonUrConcepts, bool interference = false)
        {
            myLTM.MemRetAllNonUrConcepts(ref allNonUrConcepts, interference);
        }
        public void MemRetAllUrConcepts(ref string[] allUrConcepts, bool interference = false)
        {
            myLTM.MemRetAllUrConcepts(ref allUrConcepts, interference);
        }
        public void MemRetStories(string memText, ref string[] memStories, bool interference = false)
        {
            myLTM.MemRetStories(memText, ref memStories, interference);
        }
        public void MemRetAllStories(ref string[] memStories, bool interference = false)
        {
            myLTM.MemRetAllStories(ref memStories, interference);
        }
        public void StoryRetConcepts(string storyText, ref string[] storyConcepts, bool interference = false)
        {
            myLTM.StoryRetConcepts(storyText, ref storyConcepts, interference);
        }
        public void StoryRetTypes(string storyText, ref string[] storyTypes, bool interference = false)
        {
            myLTM.StoryRetTypes(storyText, ref storyTypes, interference);
        }
        public void StoryRetEmotions(string storyText, ref string[] storyEmo)
        {
            myLTM.StoryRetEmotions(storyText, ref storyEmo);
        }
        public float StoryRetStrength(string storyText)
        {
            return myLTM.StoryRetStrength(storyText);
        }
        public bool MemObfuscated(string memText)
        {
            return myLTM.MemObfuscated(memText);
        }
        public void MemContext(string memText, ref string[] memContext, ref float[] memContextStr)
        {
            myLTM.MemContext(memText, ref memContext, ref memContextStr);
        }
        public void AddWholeStory(string storyText, float storyStrength, string[] storyConcept, string[] storyType, string[] storyEmo)
        {
            myLTM.AddWholeStory(storyText, storyStrength, storyConcept, storyType, storyEmo);
        }
        public void AddStoryConcept(string storyText, string storyConcept)
        {
            myLTM.AddStoryConcept(storyText, storyConcept);
        }
        public void DelStoryConcept(string storyText, string storyConcept)
        {
            myLTM.DelStoryConcept(storyText, storyConcept);
        }
        public void AddStoryType(string storyText, string storyType)
        {
            myLTM.AddStoryType(storyText, storyType);
        }
        public void DelStoryType(string storyText, string storyType)
        {
            myLTM.DelStoryType(storyText, storyType);
        }
        public void DelTypeActual(string storyType)
        {
            myLTM.DelTypeActual(storyType);
        }
        public void DelTypeAll()
        {
            myLTM.DelTypeAll();
        }
        public void AddStoryEmotion(string storyText, string storyEmo)
        {
            myLTM.AddStoryEmotion(storyText, storyEmo);
        }
        public void DelStoryEmotion(string storyText, string storyEmo)
        {
            myLTM.DelStoryEmotion(storyText, storyEmo);
        }
        public void GetTypeList(ref string[] typeList)
        {
            myLTM.GetTypeList(ref typeList);
        }
        public void GetEmoList(ref string[] emoList)
        {
            myLTM.GetEmoList(ref emoList);
        }
        public void PermaToggle(string memText, bool changePerma)
        {
            myLTM.PermaToggle(memText, changePerma);
        }
        public void PermaToggleStories(string storyText, bool changePerma)
        {
            myLTM.PermaToggleStories(storyText, changePerma);
        }
        public void ObfusToggle(string memText, bool changeObfus)
        {
            myLTM.ObfusToggle(memText, changeObfus);
        }
        public void ObfusToggleStory(string storyText, bool changeObfus)
        {
            myLTM.ObfusToggleStory(storyText, changeObfus);
        }
        public void DeleteMemContext(string memText, string memContextName)
        {
            myLTM.DeleteMemContext(memText, memContextName);
        }
        public void AddMemContext(string memText, string memContextName, float memContextStr = 50f)
        {
            myLTM.AddMemContext(memText, memContextName, memContextStr);
        }
        public void GetContextList(ref string[] contextList)
        {
            myLTM.GetContextList(ref contextList);
        }
        public bool CheckObfus(string memText)
        {
            return myLTM.CheckObfus(memText);
        }
        public bool CheckContext(string memText, string contextToCheck)
        {
            return myLTM.CheckContext(memText, contextToCheck);
        }
        public string TryObfuscatedMem(string thisContext)
        {
            return myLTM.TryObfuscatedMem(thisContext);
        }
        public string TryObfuscatedMem(string[] thisContext)
        {
            return myLTM.TryObfuscatedMem(thisContext);
        }
        public string TryObfuscatedStory(string thisContext)
        {
            return myLTM.TryObfuscatedStory(thisContext);
        }
        public string TryObfuscatedStory(string[] thisContext)
        {
            return myLTM.TryObfuscatedStory(thisContext);
        }
        public void MemMaintenance(int dayTime)
        {
            myLTM.MemMaintenance(dayTime);
        }
        public void ChangeCritTime(int dayTime)
        {
            myLTM.ChangeCritTime(dayTime);
        }
        public int GetCritTime()
        {
            return myLTM.GetCritTime();
        }
        public void ChangeLossOverTime(float loss)
        {
            myLTM.ChangeLossOverTime(loss);
        }
        public float GetLossOverTime()
        {
            return myLTM.GetLossOverTime();
        }
        private void ShowStack()
        {
            foreach (MemObjectGroup memObjectGroup in STMStack)
            {
                foreach (MemConceptGroup memConcept in memObjectGroup.memConcepts)
                {
                    foreach (Properties memProperty in memConcept.memProperties)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Passes five more than the current short-term capacity to the long-term store; a capacity
        /// of 7 passes 12.
        /// </summary>
        public bool OutputInterference()
        {
            return myLTM.OutputInterference(maxMemObjects + 5);
        }
        /// <summary>
        /// Sets capacity directly and skips the clamp to lowMemLimit..highMemLimit that Init
        /// applies.
        /// </summary>
        public void MaxMemObjectsOverride(int maxSTMObjects)
        {
            maxMemObjects = maxSTMObjects;
        }
        public int GetMaxMemObjects()
        {
            return maxMemObjects;
        }
        public void HighMemLimitOverride(int newHighMemLimit)
        {
            highMemLimit = newHighMemLimit;
        }
        public int GetHighMemLimit()
        {
            return highMemLimit;
        }
        public void LowMemLimitOverride(int newLowMemLimit)
        {
            lowMemLimit = newLowMemLimit;
        }
        public int GetLowMemLimit()
        {
            return lowMemLimit;
        }
        /// <summary>
        /// Becomes the starting strength of every later ToSTM call.
        /// </summary>
        public void IncomingStrengthOverride(float incomingStrength)
        {
            incomingMemStrength = incomingStrength;
        }
        public float GetIncomingStrength()
        {
            return incomingMemStrength;
        }
        /// <summary>
        /// Changes the pass length used by MemTimeCheck from its next call on, including for time
        /// already accumulated.
        /// </summary>
        public void SecsBetChecksOverride(float numSecs)
        {
            numSecsBetChecks = numSecs;
        }
        public float GetSecsBetChecks()
        {
            return numSecsBetChecks;
        }
        public bool StoryDoIKnow(string storyText)
        {
            return myLTM.StoryDoIKnow(storyText);
        }
        public void StoryRetOnConcept(string[] stryConcept, ref string[] memStories, bool interference = false)
        {
            myLTM.StoryRetOnConcept(stryConcept, ref memStories, interference);
        }
        public void StoryRetOnType(string[] stryType, ref string[] memStories, bool interference = false)
        {
            myLTM.StoryRetOnType(stryType, ref memStories, interference);
        }
        public void StoryRetOnEmotion(string[] stryEmotion, ref string[] memStories, bool interference = false)
        {
            myLTM.StoryRetOnEmotion(stryEmotion, ref memStories, interference);
        }
        public void StoryRetOnStrength(float stryStrength, string relation, ref string[] memStories, bool interference = false)
        {
            myLTM.StoryRetOnStrength(stryStrength, relation, ref memStories, interference);
        }
        public void ViewLTM()
        {
            myLTM.ViewLTM();
        }
        public void ViewStories()
        {
            myLTM.ViewStories();
        }
        //new changes in manager mid-game will trigger these fxns
        public void ChangeMyOrder(float myNewOrder)
        {
            myOrder = myNewOrder;
        }
        public void ChangeMyDiscipline(float myNewDiscipline)
        {
            myDiscipline = myNewDiscipline;
        }
        /// <summary>
        /// Depression, trust, positive emotion, competence and anxiety are read on every ToSTM
        /// call, so a change here affects the next item scored.
        /// </summary>
        public void ChangeMyDepression(float myNewDepression)
        {
            myDepression = myNewDepression;
        }
        public void ChangeMyTrust(float myNewTrust)
        {
            myTrust = myNewTrust;
        }
        public void ChangeMyPosEmo(float myNewPosEmo)
        {
            myPosEmo = myNewPosEmo;
        }
        public void ChangeMyCompetence(float myNewCompetence)
        {
            myCompetence = myNewCompetence;
        }
        public void ChangeMyAnxiety(float myNewAnxiety)
        {
            myAnxiety = myNewAnxiety;
        }
    }
}
