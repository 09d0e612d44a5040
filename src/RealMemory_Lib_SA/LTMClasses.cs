using System.Collections.Generic;

namespace RealMemory_Lib_SA
{
    // a class that holds information on ONE LTM property (strength, name of seperate concept that this is a memory concept is tied to)
    public class Properties
    {
        public string propName;
        public string propUr;
        /// <summary>
        /// A property's strength starts at 50 unless it is set.
        /// </summary>
        public float propStrength = 50f;
    } // class ends

    // a class that is a related concept to some memory concept and holds all properties in memory about what that concept is related to
    class RelatedConcepts
    {
        public string relatedConcept;
        /// <summary>
        /// There is no initialiser, so direction and strength are 0 until they are assigned.
        /// </summary>
        public int relConDirection;
        public float relConStrength;
        /// <summary>
        /// The list is created empty, so properties can be added without a null check.
        /// </summary>
        public List<Properties> relConProperties = new List<Properties>();
    } // class ends

    // class to hold specific context -- can be a person that was there, location, time, weather, etc.
    public class ContextItems
    {
        public string contextName;
        /// <summary>
        /// Context strength starts at 50, the same default AddMemContext uses.
        /// </summary>
        public float contextStrength = 50f;
    } // class ends

    // class that holds info on each Mem Concept
    class LTMConcept
    {
        public string conceptName;
        public float conceptStrength;
        public bool permanent;
        public bool obfuscated;
        public bool isUrConcept = false;
        public string emoTie;

        public List<RelatedConcepts> relConcepts = new List<RelatedConcepts>();
        public List<ContextItems> context = new List<ContextItems>();

    } // class ends

    // class that holds info on each Story in LTM
    class LTMStories
    {
        public string storyText;
        public float storyStrength;
        public bool permanent;
        public bool obfuscated;

        /// <summary>
        /// All three lists start empty rather than null.
        /// </summary>
        public List<string> storyType = new List<string>();
        public List<string> storyConcept = new List<string>();
        public List<string> storyEmotion = new List<string>();

    } // class ends
} // namespace ends
