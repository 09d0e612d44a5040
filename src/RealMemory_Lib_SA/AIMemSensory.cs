/*
 * Gives its caller a memory front end by holding one ShortTermMemory and passing every call
 * straight through to it, each argument in the order received and each return value unchanged. The
 * class keeps no state of its own beyond that single instance, so sensory input, retrieval, story
 * edits, tuning values and trait changes all meet in the same object. Init is the only method here
 * that hands on the tag, name, trait values and file paths, and the constructor does no setup.
 * Results come back either as return values or through ref array parameters that the inner object
 * may reassign.
 */
using System.Collections.Generic;

namespace RealMemory_Lib_SA
{
    public class AIMemSensory
    {
        /// <summary>
        /// The one ShortTermMemory this wrapper drives; it is created with the wrapper and never
        /// replaced, so two AIMemSensory instances never share memory state through this field.
        /// </summary>
        ShortTermMemory mySTM = new ShortTermMemory();

        /// <summary>
        /// Does nothing, so a new instance carries only the ShortTermMemory built by its
        /// parameterless constructor; tag, name and trait values reach it only through Init.
        /// </summary>
        public AIMemSensory()
        {

        }

        /// <summary>
        /// Every trait defaults to 50f and both paths default to an empty string; since all twelve
        /// arguments are passed on explicitly, these defaults are the ones that apply, and any
        /// defaults declared on ShortTermMemory.Init are never used through this path.
        /// </summary>
        public void Init(string myTag, string myName, bool createNew = false, float myOrder = 50f,
            float myDiscipline = 50f, float myDepression = 50f, float myTrust = 50f, float myPosEmo = 50f,
            float myCompetence = 50f, float myAnxiety = 50f, string initialPath = "", string savePath = "")
        {
            mySTM.Init(myTag, myName, createNew, myOrder, myDiscipline, myDepression, myTrust, myPosEmo,
                myCompetence, myAnxiety, initialPath, savePath);
        }

        /// <summary>
        /// Takes one sensed item together with its concept groups and context items and forwards
        /// them under the name ToSTM; the two lists are handed on as the caller's own list objects,
        /// with no copy made here.
        /// </summary>
        public void SensoryMemory(string memoryItem, string senseType, List<MemConceptGroup> memConcept,
            List<ContextItems> memContextItems, int attentionLvl = 0, int environsLvl = 0, int motivationLvl = 0, string fromChara ="", int emoCharged = 0, string emoSaved = "none")
        {
            // Argument order must match ToSTM's parameter order exactly; attentionLvl,
            // environsLvl, motivationLvl and emoCharged are all int, so swapping two of them would
            // still compile and silently route one level into another, with unset ones arriving as
            // 0, fromChara as "" and emoSaved as "none".
            mySTM.ToSTM(memoryItem, senseType, memConcept, memContextItems, attentionLvl, environsLvl, motivationLvl, fromChara, emoCharged, emoSaved);
        } // method ends

        public void SetMemLimits(int loMem, int highMem)
        {
            mySTM.SetMemLimits(loMem, highMem);
        }

        /// <summary>
        /// Returns the inner result as is; timePassed is handed over untouched, so any accumulation
        /// or threshold check on it happens inside ShortTermMemory.
        /// </summary>
        public bool MemTimeCheck(float timePassed)
        {
            return mySTM.MemTimeCheck(timePassed);
        }

        public void CharactersInvolved(string[] charsNearby)
        {
            mySTM.CharactersInvolved(charsNearby);
        }

        public void SaveLTM()
        {
            mySTM.SaveLTM();
        }

        public void SaveStories()
        {
            mySTM.SaveStories();
        }

        public void SaveListTypesEmos()
        {
            mySTM.SaveListTypesEmos();
        }

        /// <summary>
        /// changeOthers defaults to false here, as in every retrieval method that offers it, so a
        /// caller must opt in explicitly to pass true.
        /// </summary>
        public bool MemRetDoIKnow(string memText, bool changeOthers = false)
        {
            return mySTM.MemRetDoIKnow(memText, changeOthers);
        } // method ends

        /// <summary>
        /// iKnow is passed by ref, so if ShortTermMemory assigns a new array to it, the caller's
        /// own variable ends up pointing at that array; a caller starting from null can therefore
        /// receive results without any return value.
        /// </summary>
        public void MemRetAllKnown(string aboutX, ref string[] iKnow, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetAllKnown(aboutX, ref iKnow, interference, changeOthers);
        } // method ends

        /// <summary>
        /// Besides the returned string, two outputs come back through ref parameters; names and
        /// strengths arrive as separate arrays, so a caller pairing them by index relies on the
        /// inner method keeping them aligned.
        /// </summary>
        public string MemRetOneKnown(string oneInfo, string aboutX, ref string[] propsAboutInfo, ref float[] propsAboutStrength, bool interference = false, bool changeOthers = false)
        {
            return mySTM.MemRetOneKnown(oneInfo, aboutX, ref propsAboutInfo, ref propsAboutStrength, interference, changeOthers);
        }

        public int MemRetInCat(string oneInfo, string inThisCat, bool changeOthers = false)
        {
            return mySTM.MemRetInCat(oneInfo, inThisCat, changeOthers);
        }

        /// <summary>
        /// Follows the same pattern as MemRetOneKnown, with categories and their strengths returned
        /// as two parallel ref arrays rather than as a value.
        /// </summary>
        public void MemRetInAnyCat(string oneInfo, ref string[] anyCats, ref float[] anyStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetInAnyCat(oneInfo, ref anyCats, ref anyStrength, interference, changeOthers);
        } // method ends

        /// <summary>
        /// This and the five type queries below share an identical signature, so calling the wrong
        /// one of the six names still compiles and simply forwards to a different inner method.
        /// </summary>
        public void MemRetWhatTypes(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetWhatTypes(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        public void MemRetWhatTypesBoth(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetWhatTypesBoth(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        public void MemRetTypesTwo(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetTypesTwo(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        public void MemRetTypesPlusUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetTypesPlusUr(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        public void MemRetWhatInUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetWhatInUr(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        public void MemRetWhatInAll(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            mySTM.MemRetWhatInAll(xGenItem, ref typesAboutX, ref typeStrength, interference, changeOthers);
        }

        /// <summary>
        /// Each of the three concept-list methods takes only an output array and an interference
        /// flag that defaults to false, and forwards to its own separately named inner method.
        /// </summary>
        public void MemRetAllConcepts(ref string[] allConcepts, bool interference = false)
        {
            mySTM.MemRetAllConcepts(ref allConcepts, interference);
        }

        public void MemRetAllNonUrConcepts(ref string[] allNonUrConcepts, bool interference = false)
        {
            mySTM.MemRetAllNonUrConcepts(ref allNonUrConcepts, interference);
        }

        public void MemRetAllUrConcepts(ref string[] allUrConcepts, bool interference = false)
        {
            mySTM.MemRetAllUrConcepts(ref allUrConcepts, interference);
        }

        public void MemRetStories(string memText, ref string[] memStories, bool interference = false)
        {
            mySTM.MemRetStories(memText, ref memStories, interference);
        }

        public void MemRetAllStories(ref string[] memStories, bool interference = false)
        {
            mySTM.MemRetAllStories(ref memStories, interference);
        }

        public void StoryRetConcepts(string storyText, ref string[] storyConcepts, bool interference = false)
        {
            mySTM.StoryRetConcepts(storyText, ref storyConcepts, interference);
        }

        public void StoryRetTypes(string storyText, ref string[] storyTypes, bool interference = false)
        {
            mySTM.StoryRetTypes(storyText, ref storyTypes, interference);
        }

        /// <summary>
        /// Unlike its neighbouring story lookups, StoryRetEmotions offers no interference flag, so
        /// it always forwards exactly the two arguments given.
        /// </summary>
        public void StoryRetEmotions(string storyText, ref string[] storyEmo)
        {
            mySTM.StoryRetEmotions(storyText, ref storyEmo);
        }

        /// <summary>
        /// Returns the inner float unchanged, with no default or check applied here when the story
        /// text is unknown.
        /// </summary>
        public float StoryRetStrength(string storyText)
        {
            return mySTM.StoryRetStrength(storyText);
        }

        public bool MemObfuscated(string memText)
        {
            return mySTM.MemObfuscated(memText);
        }

        public void MemContext(string memText, ref string[] memContext, ref float[] memContextStr)
        {
            mySTM.MemContext(memText, ref memContext, ref memContextStr);
        }

        /// <summary>
        /// The three string arrays are handed on as the caller's own array objects; the Add and Del
        /// story methods below change one concept, type or emotion at a time, matched by story
        /// text.
        /// </summary>
        public void AddWholeStory(string storyText, float storyStrength, string[] storyConcept, string[] storyType, string[] storyEmo)
        {
            mySTM.AddWholeStory(storyText, storyStrength, storyConcept, storyType, storyEmo);
        }

        public void AddStoryConcept(string storyText, string storyConcept)
        {
            mySTM.AddStoryConcept(storyText, storyConcept);
        }

        public void DelStoryConcept(string storyText, string storyConcept)
        {
            mySTM.DelStoryConcept(storyText, storyConcept);
        }

        public void AddStoryType(string storyText, string storyType)
        {
            mySTM.AddStoryType(storyText, storyType);
        }

        public void DelStoryType(string storyText, string storyType)
        {
            mySTM.DelStoryType(storyText, storyType);
        }

        /// <summary>
        /// DelTypeActual takes only a type name and DelTypeAll takes nothing, so neither is scoped
        /// to a single story the way DelStoryType is.
        /// </summary>
        public void DelTypeActual(string storyType)
        {
            mySTM.DelTypeActual(storyType);
        }

        public void DelTypeAll()
        {
            mySTM.DelTypeAll();
        }

        public void AddStoryEmotion(string storyText, string storyEmo)
        {
            mySTM.AddStoryEmotion(storyText, storyEmo);
        }

        public void DelStoryEmotion(string storyText, string storyEmo)
        {
            mySTM.DelStoryEmotion(storyText, storyEmo);
        }

        public void GetTypeList(ref string[] typeList)
        {
            mySTM.GetTypeList(ref typeList);
        }

        public void GetEmoList(ref string[] emoList)
        {
            mySTM.GetEmoList(ref emoList);
        }

        /// <summary>
        /// The toggle methods forward their bool exactly as given; whether true sets or clears the
        /// flag is decided inside ShortTermMemory.
        /// </summary>
        public void PermaToggle(string memText, bool changePerma)
        {
            mySTM.PermaToggle(memText, changePerma);
        }

        public void PermaToggleStories(string storyText, bool changePerma)
        {
            mySTM.PermaToggleStories(storyText, changePerma);
        }

        public void ObfusToggle(string memText, bool changeObfus)
        {
            mySTM.ObfusToggle(memText, changeObfus);
        }

        public void ObfusToggleStory(string storyText, bool changeObfus)
        {
            mySTM.ObfusToggleStory(storyText, changeObfus);
        }

        public void DeleteMemContext(string memText, string memContextName)
        {
            mySTM.DeleteMemContext(memText, memContextName);
        }

        /// <summary>
        /// memContextStr defaults to 50f, the same starting value that ContextItems.contextStrength
        /// uses.
        /// </summary>
        public void AddMemContext(string memText, string memContextName, float memContextStr = 50f)
        {
            mySTM.AddMemContext(memText, memContextName, memContextStr);
        }

        public void GetContextList(ref string[] contextList)
        {
            mySTM.GetContextList(ref contextList);
        }

        public bool CheckObfus(string memText)
        {
            return mySTM.CheckObfus(memText);
        }

        public bool CheckContext(string memText, string contextToCheck)
        {
            return mySTM.CheckContext(memText, contextToCheck);
        }

        /// <summary>
        /// The string and string[] overloads each forward to the matching ShortTermMemory overload,
        /// chosen at compile time by the argument's static type; a bare null literal matches both
        /// and will not compile without a cast.
        /// </summary>
        public string TryObfuscatedMem(string thisContext)
        {
            return mySTM.TryObfuscatedMem(thisContext);
        }

        public string TryObfuscatedMem(string[] thisContext)
        {
            return mySTM.TryObfuscatedMem(thisContext);
        }

        public string TryObfuscatedStory(string thisContext)
        {
            return mySTM.TryObfuscatedStory(thisContext);
        }

        public string TryObfuscatedStory(string[] thisContext)
        {
            return mySTM.TryObfuscatedStory(thisContext);
        }

        /// <summary>
        /// Both MemMaintenance and ChangeCritTime take an int dayTime and forward it unchanged.
        /// </summary>
        public void MemMaintenance(int dayTime)
        {
            mySTM.MemMaintenance(dayTime);
        }

        public void ChangeCritTime(int dayTime)
        {
            mySTM.ChangeCritTime(dayTime);
        }

        public int GetCritTime()
        {
            return mySTM.GetCritTime();
        }

        public void ChangeLossOverTime(float loss)
        {
            mySTM.ChangeLossOverTime(loss);
        }

        public float GetLossOverTime()
        {
            return mySTM.GetLossOverTime();
        }

        public bool OutputInterference()
        {
            return mySTM.OutputInterference();
        }

        /// <summary>
        /// Each Override setter below has a Get partner that forwards to the same ShortTermMemory;
        /// nothing is cached here, so every getter result comes straight from the inner object at
        /// call time.
        /// </summary>
        public void MaxMemObjectsOverride(int maxSTMObjects)
        {
            mySTM.MaxMemObjectsOverride(maxSTMObjects);
        }

        public int GetMaxMemObjects()
        {
            return mySTM.GetMaxMemObjects();
        }

        public void HighMemLimitOverride(int newHighMemLimit)
        {
            mySTM.HighMemLimitOverride(newHighMemLimit);
        }

        public int GetHighMemLimit()
        {
            return mySTM.GetHighMemLimit();
        }

        public void LowMemLimitOverride(int newLowMemLimit)
        {
            mySTM.LowMemLimitOverride(newLowMemLimit);
        }

        public int GetLowMemLimit()
        {
            return mySTM.GetLowMemLimit();
        }

        /// <summary>
        /// The incoming strength and the seconds between checks are floats, whereas the object
        /// count and memory limits above are ints.
        /// </summary>
        public void IncomingStrengthOverride(float incomingStrength)
        {
            mySTM.IncomingStrengthOverride(incomingStrength);
        }

        public float GetIncomingStrength()
        {
            return mySTM.GetIncomingStrength();
        }

        public void SecsBetChecksOverride(float numSecs)
        {
            mySTM.SecsBetChecksOverride(numSecs);
        }

        public float GetSecsBetChecks()
        {
            return mySTM.GetSecsBetChecks();
        }

        public bool StoryDoIKnow(string storyText)
        {
            return mySTM.StoryDoIKnow(storyText);
        }

        /// <summary>
        /// The concept, type and emotion story queries each take an array of criteria, while
        /// StoryRetOnStrength takes one number plus a relation string that is passed through
        /// unchecked here.
        /// </summary>
        public void StoryRetOnConcept(string[] stryConcept, ref string[] memStories, bool interference = false)
        {
            mySTM.StoryRetOnConcept(stryConcept, ref memStories, interference);
        }

        public void StoryRetOnType(string[] stryType, ref string[] memStories, bool interference = false)
        {
            mySTM.StoryRetOnType(stryType, ref memStories, interference);
        }

        public void StoryRetOnEmotion(string[] stryEmotion, ref string[] memStories, bool interference = false)
        {
            mySTM.StoryRetOnEmotion(stryEmotion, ref memStories, interference);
        }

        public void StoryRetOnStrength(float stryStrength, string relation, ref string[] memStories, bool interference = false)
        {
            mySTM.StoryRetOnStrength(stryStrength, relation, ref memStories, interference);
        }

        /// <summary>
        /// ViewLTM and ViewStories take and return nothing, so any output they produce is created
        /// entirely within ShortTermMemory.
        /// </summary>
        public void ViewLTM()
        {
            mySTM.ViewLTM();
        }

        public void ViewStories()
        {
            mySTM.ViewStories();
        }

        /// <summary>
        /// Each trait setter forwards a single float without clamping; the 50f defaults in Init are
        /// the only trait values this wrapper itself ever supplies.
        /// </summary>
        public void ChangeMyOrder(float myNewOrder)
        {
            mySTM.ChangeMyOrder(myNewOrder);
        }

        public void ChangeMyDiscipline(float myNewDiscipline)
        {
            mySTM.ChangeMyDiscipline(myNewDiscipline);
        }

        public void ChangeMyDepression(float myNewDepression)
        {
            mySTM.ChangeMyDepression(myNewDepression);
        }

        public void ChangeMyTrust(float myNewTrust)
        {
            mySTM.ChangeMyTrust(myNewTrust);
        }

        public void ChangeMyPosEmo(float myNewPosEmo)
        {
            mySTM.ChangeMyPosEmo(myNewPosEmo);
        }

        public void ChangeMyCompetence(float myNewCompetence)
        {
            mySTM.ChangeMyCompetence(myNewCompetence);
        }

        public void ChangeMyAnxiety(float myNewAnxiety)
        {
            mySTM.ChangeMyAnxiety(myNewAnxiety);
        }
    } // class ends
}
