/*
 * Plain data holders for memory items. A MemObjectGroup is one remembered item with its strength,
 * emotion, source character and context. It holds MemConceptGroup entries, each a named concept
 * with its own list of properties.
 */
using System.Collections.Generic;

namespace RealMemory_Lib_SA
{
    public class MemConceptGroup
    {
        public string memConcept;
        public int memDirection;
        public float memConStrength = 50f;
        public List<Properties> memProperties = new List<Properties>();
    }

    internal class MemObjectGroup
    {
        public string memText;
        public float memStrength;
        public bool memEmotive;
        public List<MemConceptGroup> memConcepts = new List<MemConceptGroup>();
        public string memEmotion;
        public string fromChara = string.Empty;
        public List<ContextItems> memContext = new List<ContextItems>();
    }
}
