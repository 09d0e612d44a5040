using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Diagnostics;
using UnityEngine;

namespace RealMemory_Lib_SA
{
    /// <summary>
    /// Holds all state for one character at a time; which character is set by the charName passed
    /// to Init, and every table path is built from filePath plus that name.
    /// </summary>
    public class LongTermMemory
    {
        //The simple-advanced class based on my pared-back attempt.

        Stopwatch stopwatch = new Stopwatch();


        /// <summary>
        /// Parses the concept table. A null resolver stops LoadXml from fetching DTDs or external
        /// entities. LoadXMLMemIntoMemory reuses this same document, so calling it replaces
        /// whatever this document held.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Concept table text. After Init or SaveLTM it holds decrypted XML. While Init is seeding
        /// tables it briefly holds the encrypted text that gets written to disk.
        /// </summary>
        string mytblLTM; //file with concepts
        /// <summary>
        /// Folder for every table read and write, with no trailing separator; each path adds "/"
        /// before the file name.
        /// </summary>
        string filePath; //file to access

        /// <summary>
        /// Base recall limit for OutputInterference: items numbered below this are always recalled,
        /// and items at or above it are lost depending on random noise.
        /// </summary>
        int maxMemObjects = 7; //7 = miller + 2

        //Need all this for distortion etc
        string charaName;
        /// <summary>
        /// Concept store. Lookups use the first case-insensitive name match. AddToLTM,
        /// AddNewSimpleMemory and AddNewMemFromUr insert new concepts at index 0, while
        /// NCheckConceptMatch appends them at the end, so positions shift only on front inserts.
        /// </summary>
        List<LTMConcept> myLTM = new List<LTMConcept>();
        List<string> incomingConcepts = new List<string>();

        /// <summary>
        /// Parses the stories table; LoadXMLStoriesIntoMemory reuses it too.
        /// </summary>
        XmlDocument xmlDoc2 = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Story store, searched by case-insensitive story text; new stories are appended.
        /// </summary>
        List<LTMStories> myStories = new List<LTMStories>();

        string mytblStories; //file with stories
        /// <summary>
        /// Text of the types table. It is one file shared by all characters, since its name has no
        /// character part, and it holds story types, emotion types and context types together.
        /// </summary>
        string mytblStoryTypes;

        /// <summary>
        /// Parses the shared types table in Init.
        /// </summary>
        XmlDocument xmlDoc3 = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Known story and emotion type names loaded from the shared table. AddStoryType and
        /// AddStoryEmotion grow them with a case-insensitive check; AddNewType and AddNewEmo use an
        /// exact check.
        /// </summary>
        List<string> listStoryTypes = new List<string>();
        List<string> listEmoTypes = new List<string>();

        /// <summary>
        /// Handshake flag between CheckConceptMatch or AddToLTM and StrengthenExisting.
        /// StrengthenExisting does nothing to strengths unless it is true, and it resets it to
        /// false when done.
        /// </summary>
        bool matched; //Is the current concept in memory?
        /// <summary>
        /// Position in myLTM captured when a match is found; it is -1 when CheckConceptMatch finds
        /// nothing. Because it is a list position, StrengthenExisting must run before anything
        /// inserts at the front of myLTM, or it will point at the wrong concept.
        /// </summary>
        int currentlyMatched = -1; //What number concepts is currently matched?

        string mytblContextList; //file with contexts

        XmlDocument xmlDoc4 = new XmlDocument { XmlResolver = null };

        float highNum; // For matching
        float lowNum; // For matching

        /// <summary>
        /// Known context names, loaded from contextType elements and extended by AddMemContext
        /// through AddNewContext.
        /// </summary>
        List<string> listContext = new List<string>();

        


        //Time tracker stuff
        float loseOverTime = 1f; //Maintenance time-based loss factor.
        /// <summary>
        /// Length of one maintenance period; each whole multiple of it in timeBetMaint triggers one
        /// maintenance pass. ChangeCritTime resets it to a whole number of days.
        /// </summary>
        TimeSpan timeCritMaint = new TimeSpan(365, 0, 0, 0); //Default time after which maintenance will be ran.
        /// <summary>
        /// Days accumulated since the last pass. SaveLTM stores it as TotalDays, and Init rebuilds
        /// it as whole days with Convert.ToInt32, so it round-trips only as an integer day count.
        /// </summary>
        TimeSpan timeBetMaint = new TimeSpan();//Time since last maintenance
        //Random for rolling
        System.Random rand = new System.Random(); //create class-level

        //For maintenance runs
        string[] maintRelCon = new string[] { };
        /// <summary>
        /// maintRelStr and the arrays below are reused as ref output buffers by MemRetInAnyCat and
        /// MemRetWhatInUr inside MemMaintenance; each call replaces them with new arrays.
        /// </summary>
        float[] maintRelStr = new float[] { };
        /// <summary>
        /// Receives the categories of the weakest property chosen for distortion.
        /// </summary>
        string[] maintProp = new string[] { };
        float[] maintPropStr = new float[] { };
        /// <summary>
        /// Receives the members of that category, one of which is picked at random as the
        /// replacement.
        /// </summary>
        string[] maintCatProp = new string[] { };
        float[] maintCatStr = new float[] { };
        /// <summary>
        /// Names collected during a maintenance loop and hidden only after the loop ends, so flags
        /// change after iteration rather than during it. It is cleared after each batch, and the
        /// concept batch and story batch reuse it in turn.
        /// </summary>
        List<string> delString = new List<string>();

        //Stats etc
        private int numTrue;
        private int numFalse;
        private int blockForty;
        private int blockThirty;
        private int blockTwenty;
        private int blockTen;
        private int blockZero;

        /// <summary>
        /// Does no setup; the tables, the lists and filePath are filled only by Init, so every
        /// other method expects Init to have run.
        /// </summary>
        public LongTermMemory()
        {
            
        }

        /// <summary>
        /// mySavePathIs picks the working folder, myFirstPathIs picks the seed folder, and
        /// createNew allows empty tables to be made when no seed exists. Calling it again clears
        /// and reloads all lists.
        /// </summary>
        public void Init(string charName, bool createNew = false, string myFirstPathIs = "", string mySavePathIs = "")
        {
            UnityEngine.Debug.Log("savePath: " + mySavePathIs);
            //Setup for necessary variables
            charaName = charName;
            // An empty save path falls back to RealMemory/Resources/MemTables under the user's
            // local application data folder.
            if (mySavePathIs == string.Empty)
            {
                filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "/RealMemory/Resources/MemTables"; // For Unity
            }
            else
            {
                filePath = mySavePathIs;
            }
            // Seeding runs when the folder or either character table is missing. Both character
            // tables are written in this branch whichever one was missing, so an existing table is
            // replaced by the seed copy or an empty template.
            if (Directory.Exists(filePath) == false
                || File.Exists(filePath + "/" + "xmltblLTM" + charName + ".xml") == false
                || File.Exists(filePath + "/" + "xmltblStories" + charName + ".xml") == false)
            {
                if (Directory.Exists(filePath) == false)
                {
                    Directory.CreateDirectory(filePath);
                }
                //Load a default if no tables, empty if bool is set to true
                string myDllLocation = System.Environment.GetCommandLineArgs()[0];
                // Argument zero is the running executable's path, so by default seeds come from
                // RealMemResources/MemTables beside the executable.
                string myDllFolder = Path.GetDirectoryName(myDllLocation);
                string charaFolder = myDllFolder + "/RealMemResources/MemTables";
                // A non-empty first path replaces that default seed folder.
                if (myFirstPathIs != string.Empty)
                {
                    charaFolder = myFirstPathIs;
                }
                // The seed is copied byte-for-byte without decrypting, so seed files must already
                // be in the encrypted Base64 form that decryptData expects.
                if (File.Exists(charaFolder + "/xmltblLTM" + charName + ".xml"))
                {
                    mytblLTM = System.IO.File.ReadAllText(charaFolder + "/xmltblLTM" + charName + ".xml");
                }
                else if (createNew == true)
                {
                    // The empty template is encrypted before it is written, so the load step below
                    // can decrypt every table the same way.
                    string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "<tblLTMConcepts>";
                    //Instead of loading default, write empty pro-forma
                    newLongTerm += "</tblLTMConcepts>";
                    mytblLTM = newLongTerm;
                    mytblLTM = encryptData(mytblLTM);
                }

                if (File.Exists(charaFolder + "/xmltblStories" + charName + ".xml"))
                {
                    mytblStories = System.IO.File.ReadAllText(charaFolder + "/xmltblStories" + charName + ".xml");
                }
                else if (createNew == true)
                {
                    string newStories = "<?xml version='1.0' encoding='UTF-8'?>" + "<tblLTMStories>";
                    //Instead of loading default, write empty pro-forma
                    newStories += "</tblLTMStories>";
                    mytblStories = newStories;
                    mytblStories = encryptData(mytblStories);
                }

                // The working copies are written here and read back just below, which makes later
                // loads use the working folder instead of the seed folder.
                File.WriteAllText(filePath + "/" + "xmltblLTM" + charName + ".xml", mytblLTM);
                File.WriteAllText(filePath + "/" + "xmltblStories" + charName + ".xml", mytblStories);

                // The shared types table is copied from the seed folder only when the working
                // folder lacks it; it is copied raw, like the character tables.
                if (File.Exists(filePath + "/" + "xmltblStoryTypes.xml") == false)
                {
                    mytblStoryTypes = System.IO.File.ReadAllText(charaFolder + "/xmltblStoryTypes.xml");
                    File.WriteAllText(filePath + "/" + "xmltblStoryTypes.xml", mytblStoryTypes);
                }
            }

            //Set to personality using file if it exists, otherwise create given the bool
            if (File.Exists(filePath + "/" + "xmltblLTM" + charName + ".xml"))
            {
                // Normal path: every table on disk is encrypted, so it is decrypted before
                // parsing.
                mytblLTM = System.IO.File.ReadAllText(filePath + "/" + "xmltblLTM" + charName + ".xml");
                mytblLTM = decryptData(mytblLTM);
            }
            else if (createNew == true)
            {
                // Reached only when the file is still missing and createNew is set; this template
                // stays plain because nothing decrypts it.
                string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "<tblLTMConcepts>";
                //Instead of loading default, write empty pro-forma
                newLongTerm += "</tblLTMConcepts>";
                mytblLTM = newLongTerm;
            }

            if (File.Exists(filePath + "/" + "xmltblStories" + charName + ".xml"))
            {
                mytblStories = System.IO.File.ReadAllText(filePath + "/" + "xmltblStories" + charName + ".xml");
                mytblStories = decryptData(mytblStories);
            }
            else if (createNew == true)
            {
                string newStories = "<?xml version='1.0' encoding='UTF-8'?>" + "<tblLTMStories>";
                //Instead of loading default, write empty pro-forma
                newStories += "</tblLTMStories>";
                mytblStories = newStories;
            }

            // The shared types table must exist in the working folder here; it is decrypted like
            // the character tables.
            mytblStoryTypes = System.IO.File.ReadAllText(filePath + "/" + "xmltblStoryTypes.xml");
            mytblStoryTypes = decryptData(mytblStoryTypes);

            //Load known tables

            //Load in myLTM for concepts
            myLTM.Clear();
            // Each memory element becomes one LTMConcept appended in file order, so the in-memory
            // order matches the saved order.
            xmlDoc.LoadXml(mytblLTM);
            XmlNodeList lTMlist = xmlDoc.GetElementsByTagName("memory");
            foreach (XmlNode lTM in lTMlist)
            {
                // The first two children are read by position: element 0 is strength and element 1
                // is emotion tie. This matches SaveLTM's order, and the newline text nodes are not
                // counted because XmlDocument drops insignificant whitespace by default.
                string myConcept1 = lTM.Attributes.GetNamedItem("memName").Value;
                // Convert.ToSingle parses with the current culture, and SaveLTM writes floats with
                // the current culture, so a table reads back correctly only under a culture with
                // the same decimal separator.
                float myConStr1 = Convert.ToSingle(lTM.ChildNodes.Item(0).InnerText);
                string myEmo1 = lTM.ChildNodes.Item(1).InnerText;
                myLTM.Add(new LTMConcept { conceptName = myConcept1, conceptStrength = myConStr1, emoTie = myEmo1 });
                // Counts relMemory elements seen so far for this concept. That count equals the
                // index of the related entry just appended, so its propMemory children attach to
                // the right entry.
                int propCount1 = 0;
                foreach (XmlNode child1 in lTM.ChildNodes)
                {
                    if (child1.Name == "relMemory")
                    {
                        // Related entries are positional too: concept name, then direction
                        // integer, then strength, matching SaveLTM.
                        string myRelCon = child1.ChildNodes.Item(0).InnerText;
                        int myRelConDir = Convert.ToInt32(child1.ChildNodes.Item(1).InnerText);
                        float myRelConStrength = Convert.ToSingle(child1.ChildNodes.Item(2).InnerText);
                        myLTM[myLTM.Count - 1].relConcepts.Add(new RelatedConcepts { relatedConcept = myRelCon, relConDirection = myRelConDir, relConStrength = myRelConStrength });
                        foreach (XmlNode cChild1 in child1.ChildNodes)
                        {
                            if (cChild1.Name == "propMemory")
                            {
                                string myProp = cChild1.ChildNodes.Item(0).InnerText;
                                // Property strength is read as an integer, and only name and
                                // strength are read here; propUr is not part of the saved form.
                                int myPropStrength = Convert.ToInt32(cChild1.ChildNodes.Item(1).InnerText);
                                myLTM[myLTM.Count - 1].relConcepts[propCount1].relConProperties.Add(new Properties { propName = myProp, propStrength = myPropStrength });
                            }
                        }
                        propCount1++;
                    }
                    // The flags and contexts are matched by element name, so their order inside a
                    // memory element does not matter.
                    if (child1.Name == "permaMem")
                    {
                        bool myPerma = Convert.ToBoolean(child1.InnerText);
                        myLTM[myLTM.Count - 1].permanent = myPerma;
                    }
                    if (child1.Name == "obfusMem")
                    {
                        bool myObfu = Convert.ToBoolean(child1.InnerText);
                        myLTM[myLTM.Count - 1].obfuscated = myObfu;
                    }
                    if (child1.Name == "isUrMem")
                    {
                        bool myUr = Convert.ToBoolean(child1.InnerText);
                        myLTM[myLTM.Count - 1].isUrConcept = myUr;
                    }
                    if (child1.Name == "context")
                    {
                        myLTM[myLTM.Count - 1].context.Add(new ContextItems
                        {
                            contextName = child1.ChildNodes.Item(0).InnerText,
                            contextStrength = Convert.ToSingle(child1.ChildNodes.Item(1).InnerText)
                        });
                    }
                }
            }

            // timeBetMaint sits outside the memory elements; if several are present the last one
            // read wins.
            XmlNodeList maintlist = xmlDoc.GetElementsByTagName("timeBetMaint");
            foreach (XmlNode LTM in maintlist)
            {
                timeBetMaint = new TimeSpan(Convert.ToInt32(LTM.InnerText), 0, 0, 0);
            }

            myStories.Clear();
            // Each story's first child is taken as its text by position; the other children are
            // matched by name, so types, concepts and emotions can repeat.
            xmlDoc2.LoadXml(mytblStories);
            XmlNodeList storylist = xmlDoc2.GetElementsByTagName("story");
            foreach (XmlNode story in storylist)
            {
                string myStoryText = story.ChildNodes.Item(0).InnerText;
                myStories.Add(new LTMStories { storyText = myStoryText });
                int count1 = 0;
                foreach (XmlNode child in story.ChildNodes)
                {
                    if (child.Name == "storyStrength")
                    {
                        float myStoryStr = Convert.ToSingle(child.InnerText);
                        myStories[myStories.Count-1].storyStrength = myStoryStr;
                    }
                    if (child.Name == "storyType")
                    {
                        string myStoryType = child.InnerText;
                        myStories[myStories.Count - 1].storyType.Add(myStoryType);
                    }
                    if (child.Name == "storyConcept")
                    {
                        string myStoryConcept = child.InnerText;
                        myStories[myStories.Count - 1].storyConcept.Add(myStoryConcept);
                    }
                    if (child.Name == "storyEmotion")
                    {
                        string myStoryEmo = child.InnerText;
                        myStories[myStories.Count - 1].storyEmotion.Add(myStoryEmo);
                    }
                    if (child.Name == "permaMem")
                    {
                        bool myPerma = Convert.ToBoolean(child.InnerText);
                        myStories[myStories.Count - 1].permanent = myPerma;
                    }
                    if (child.Name == "obfusMem")
                    {
                        bool myObfu = Convert.ToBoolean(child.InnerText);
                        myStories[myStories.Count - 1].obfuscated = myObfu;
                    }
                }
            }

            //Load in list of story types!
            listStoryTypes.Clear();
            // All three shared lists are cleared before reloading, and duplicates in the file are
            // kept as they are.
            listEmoTypes.Clear();
            listContext.Clear();
            // storyType elements here come from the shared table, not from the stories document,
            // so they do not mix with per-story types.
            xmlDoc3.LoadXml(mytblStoryTypes);
            XmlNodeList listStory = xmlDoc3.GetElementsByTagName("storyType");
            foreach (XmlNode story in listStory)
            {
                string myStoryText = story.InnerText;
                listStoryTypes.Add(myStoryText);
            }
            XmlNodeList listEmo = xmlDoc3.GetElementsByTagName("emoType");
            foreach (XmlNode emo in listEmo)
            {
                string myStoryText = emo.InnerText;
                listEmoTypes.Add(myStoryText);
            }
            XmlNodeList listCon = xmlDoc3.GetElementsByTagName("contextType");
            foreach (XmlNode con in listCon)
            {
                string myStoryText = con.InnerText;
                listContext.Add(myStoryText);
            }
        }

        /// <summary>
        /// Changes the recall limit used by every later OutputInterference call. Larger values let
        /// more items through before placeholders start.
        /// </summary>
        public void SetMaxMemObjects(int maxObjects)
        {
            maxMemObjects = maxObjects;
        }

        //SAVING TABLES

        public void SaveLTM()
        {
            // The XML is built by string concatenation. Names are escaped with
            // SecurityElement.Escape so quotes and angle brackets survive in the single-quoted
            // memName attribute and in element text.
            string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n" + "<tblLTMConcepts>" + "\n"; ;

            for (int i = 0; i < myLTM.Count; i++)
            {
                // Child order here (strength, emotion tie, related entries) must stay in step with
                // the positional reads in Init and LoadXMLMemIntoMemory.
                newLongTerm += "<memory memName = '" + SecurityElement.Escape(myLTM[i].conceptName) + "'>" + "\n";
                newLongTerm += "<memStrength>" + myLTM[i].conceptStrength + "</memStrength>" + "\n";
                newLongTerm += "<memEmoTie>" + SecurityElement.Escape(myLTM[i].emoTie) + "</memEmoTie>" + "\n";
                for (int c = 0; c < myLTM[i].relConcepts.Count; c++)
                {
                    newLongTerm += "<relMemory>" + "\n" + "<relConcept>" + SecurityElement.Escape(myLTM[i].relConcepts[c].relatedConcept) + "</relConcept>" + "\n";
                    newLongTerm += "<relConDir>" + myLTM[i].relConcepts[c].relConDirection + "</relConDir>" + "\n";
                    newLongTerm += "<relConStr>" + myLTM[i].relConcepts[c].relConStrength + "</relConStr>" + "\n";
                    if (myLTM[i].relConcepts[c].relConProperties.Count > 0)
                    {
                        foreach (Properties prop in myLTM[i].relConcepts[c].relConProperties)
                        {
                            newLongTerm += "<propMemory>" + "\n" + "<relConProperty>" + SecurityElement.Escape(prop.propName) + "</relConProperty>" + "\n";
                            newLongTerm += "<relPropStrength>" + prop.propStrength + "</relPropStrength>" + "\n" + "</propMemory>" + "\n";
                        }
                    }
                    newLongTerm += "</relMemory>" + "\n";
                }
                // Booleans are written as True or False, which Convert.ToBoolean reads back.
                newLongTerm += "<permaMem>" + myLTM[i].permanent + "</permaMem>" + "\n";
                newLongTerm += "<obfusMem>" + myLTM[i].obfuscated + "</obfusMem>" + "\n";
                newLongTerm += "<isUrMem>" + myLTM[i].isUrConcept + "</isUrMem>" + "\n";
                //Add new context here
                foreach (ContextItems ci in myLTM[i].context)
                {
                    newLongTerm += "<context>" + "\n" + "<contextMem>" + SecurityElement.Escape(ci.contextName) + "</contextMem>" + "\n";
                    newLongTerm += "<contextStr>" + ci.contextStrength + "</contextStr>" + "\n" + "</context>" + "\n";
                }
                newLongTerm += "</memory>" + "\n";
            }

            // The maintenance counter is written once, after all memories, so Init can find it by
            // tag name.
            newLongTerm += "<timeBetMaint>" + timeBetMaint.TotalDays + "</timeBetMaint>" + "\n";
            newLongTerm += "</tblLTMConcepts>";

            // The whole table is encrypted as one block and then written, replacing the previous
            // file.
            newLongTerm = encryptData(newLongTerm);

            File.WriteAllText(filePath + "/" + "xmltblLTM" + charaName + ".xml", newLongTerm);

            //Saving then loading after to make sure it works!
            mytblLTM = System.IO.File.ReadAllText(filePath + "/" + "xmltblLTM" + charaName + ".xml");
            // Re-reading and decrypting the file keeps mytblLTM equal to what is now on disk.
            mytblLTM = decryptData(mytblLTM);
        }

        public void SaveStories()
        {
            // Writes the same story element layout that Init parses, with the text first because
            // Init reads it by position.
            string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n";
            newLongTerm += "<tblLTMStories>" + "\n";

            for (int i = 0; i < myStories.Count; i++)
            {
                newLongTerm += "<story>" + "\n";
                newLongTerm += "<storyText>" + myStories[i].storyText + "</storyText>" + "\n";
                newLongTerm += "<storyStrength>" + myStories[i].storyStrength + "</storyStrength>" + "\n";
                for (int c = 0; c < myStories[i].storyType.Count; c++)
                {
                    newLongTerm += "<storyType>" + myStories[i].storyType[c] + "</storyType>" + "\n";
                }
                for (int c = 0; c < myStories[i].storyConcept.Count; c++)
                {
                    newLongTerm += "<storyConcept>" + myStories[i].storyConcept[c] + "</storyConcept>" + "\n";
                }
                for (int c = 0; c < myStories[i].storyEmotion.Count; c++)
                {
                    newLongTerm += "<storyEmotion>" + myStories[i].storyEmotion[c] + "</storyEmotion>" + "\n";
                }
                newLongTerm += "<permaMem>" + myStories[i].permanent + "</permaMem>" + "\n";
                newLongTerm += "<obfusMem>" + myStories[i].obfuscated + "</obfusMem>" + "\n";
                newLongTerm += "</story>" + "\n";
            }

            newLongTerm += "</tblLTMStories>";

            // Also writes an unencrypted copy under the NE file name; Init and the loaders read
            // only the encrypted file.
            File.WriteAllText(filePath + "/" + "xmltblStoriesNE" + charaName + ".xml", newLongTerm);

            // This encrypted text replaces the story table that Init reads.
            newLongTerm = encryptData(newLongTerm);

            //Writing updated tables
            File.WriteAllText(filePath + "/" + "xmltblStories" + charaName + ".xml", newLongTerm);

            //Saving then loading after to make sure it works!
            mytblStories = System.IO.File.ReadAllText(filePath + "/" + "xmltblStories" + charaName + ".xml");
            // Keeps mytblStories equal to the saved table.
            mytblStories = decryptData(mytblStories);
        }

        public void SaveListTypesEmos()
        {
            // Rewrites the shared types table from the three lists, using the element names Init
            // looks for. It affects every character that uses this folder.
            string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n";
            newLongTerm += "<tblStoryTypes>" + "\n";

            foreach (string type in listStoryTypes)
            {
                newLongTerm += "<storyType>" + type + "</storyType>" + "\n";
            }

            foreach (string emo in listEmoTypes)
            {
                newLongTerm += "<emoType>" + emo + "</emoType>" + "\n";
            }

            foreach (string con in listContext)
            {
                newLongTerm += "<contextType>" + con + "</contextType>" + "\n";
            }

            newLongTerm += "</tblStoryTypes>";

            newLongTerm = encryptData(newLongTerm);

            // Replaces the shared file for all characters in filePath.
            File.WriteAllText(filePath + "/" + "xmltblStoryTypes.xml", newLongTerm);

            //Saving then loading after to make sure it works!
            mytblStoryTypes = System.IO.File.ReadAllText(filePath + "/" + "xmltblStoryTypes.xml");
            // Keeps mytblStoryTypes equal to the saved table.
            mytblStoryTypes = decryptData(mytblStoryTypes);
        }

        ///-------------------------------------------------------------------
        ///
        ///TOP-LEVEL FUNCTIONS FOR ADVANCED USE IN ROBOT CHARACTER (I.E. COMPLEX)
        ///
        /// -------------------------------------------------------------------

        //Adds a new Long Term memory, should be checked for content first.
        public void AddToLTM(string memText, float memStrength, List<MemConceptGroup> memConcepts, List<ContextItems> memContextItems, string memEmotion = "none", bool makeUr = false)
        {
            // Either adds memText as a new concept with its related concepts and properties, or
            // strengthens the existing one through StrengthenExisting.
            incomingConcepts.Clear();

            //First need to check for any 'Urs', onto the memory that are declared concatenated to the memText with /
            String urText = string.Empty;
            // A slash marks a category appended to the name; for example, "robin/bird" stores
            // robin and makes bird its category. Segments after the second are dropped.
            if (memText.Contains("/"))
            {
                string[] tempSplit = memText.Split('/');

                memText = tempSplit[0];  //Memtext WITHOUT ur/
                urText = tempSplit[1];  //Just the ur - concatenated on
            }

            // The existence test is case-insensitive, so "Robin" and "robin" count as the same
            // concept.
            int maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });

            if (maxIndex == -1)
            {
                // Inserting at the front makes the new concept myLTM[0], which the code below
                // relies on. Its strength is memStrength times five with no clamp; for example, 10
                // gives 50 and 30 gives 150.
                myLTM.Insert(0, new LTMConcept
                {
                    conceptName = memText,
                    conceptStrength = memStrength*5,
                    emoTie = memEmotion,
                    context = memContextItems
                });

                // Runs after the insert so ChangeUrInMem can find the concept. It adds a -1 link
                // to the category and a 0 back-link on the category, creating the category if
                // needed.
                if (urText != string.Empty)
                {
                    ChangeUrInMem(memText, urText);
                }

                // Helpers called in this loop only append to myLTM, so myLTM[0] remains the new
                // concept throughout.
                for (int i = 0; i < memConcepts.Count; i++)
                {
                    // Only adjacent repeats are merged. For groups [car, car, tree], car gets one
                    // related entry holding both groups' properties, and tree gets another; a
                    // non-adjacent repeat would get a second entry.
                    if (i == 0 || memConcepts[i].memConcept != memConcepts[i-1].memConcept)
                    {
                        // Front insertion makes this entry relConcepts[0], which the property code
                        // below writes to. NCheckConceptMatch then creates the related concept at
                        // strength 50 or adds 5 to it.
                        myLTM[0].relConcepts.Insert(0, new RelatedConcepts
                        {
                            relatedConcept = memConcepts[i].memConcept,
                            relConDirection = 1,
                            relConStrength = memConcepts[i].memConStrength
                        });
                        //Checking if related concept exists, needs to return False for trust etc
                        NCheckConceptMatch(memConcepts[i].memConcept, string.Empty);
                    }
                    // Properties are appended in input order to relConcepts[0], which is the
                    // latest related entry inserted for this or an adjacent identical group.
                    for (int p = 0; p < memConcepts[i].memProperties.Count; p++)
                    {
                        myLTM[0].relConcepts[0].relConProperties.Add(new Properties { 
                            propName = memConcepts[i].memProperties[p].propName,
                            propStrength = memConcepts[i].memProperties[p].propStrength,
                            propUr = memConcepts[i].memProperties[p].propUr,
                        });
                        // When the property's category differs from the related concept's name,
                        // the related concept's own entry gets a direction-1 link to that category
                        // at strength 50, unless it already has one, so the category counts as one
                        // of its types.
                        if (myLTM[0].relConcepts[0].relatedConcept != memConcepts[i].memProperties[p].propUr)
                        {
                            // The related concept exists here, because NCheckConceptMatch ran for
                            // it either in this iteration or in the adjacent one it merged with.
                            var maxIndex6 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memConcepts[i].memConcept, StringComparison.OrdinalIgnoreCase); });
                            var maxIndex7 = myLTM[maxIndex6].relConcepts.FindIndex(delegate (RelatedConcepts yLTM) { return yLTM.relatedConcept.Equals(memConcepts[i].memProperties[p].propUr, StringComparison.OrdinalIgnoreCase); });
                            if (maxIndex7 < 0)
                            {
                                myLTM[maxIndex6].relConcepts.Add(new RelatedConcepts
                                {
                                    relatedConcept = memConcepts[i].memProperties[p].propUr,
                                    relConDirection = 1,
                                    relConStrength = 50f
                                });
                            }
                        }
                        // Makes the property value a concept too. If it is new, it starts at the
                        // property's strength and is linked both ways with its category: 0 from
                        // category to value and -1 from value to category.
                        NCheckConceptMatch(memConcepts[i].memProperties[p].propName, memConcepts[i].memProperties[p].propUr, memConcepts[i].memProperties[p].propStrength);
                    }
                    //Check if there's any urs in memory that aren't included here, so they can be added as properties as well
                    string[] propsAboutInfo = new string[] { };
                    float[] propsAboutStrength = new float[] { };
                    bool breakFlag = false;
                    // Interference is off here so the type list is exact.
                    MemRetWhatTypes(memConcepts[i].memConcept, ref propsAboutInfo, ref propsAboutStrength, false, false);
                    // For each known type with no property in the input, a placeholder "no <type>"
                    // at strength 10 is added. For example, if car has the type colour and only a
                    // speed property arrives, car gets "no colour".
                    foreach (string urs in propsAboutInfo)
                    {
                        breakFlag = false;
                        for (int p = 0; p < memConcepts[i].memProperties.Count; p++)
                        {
                            if (memConcepts[i].memProperties[p].propUr == urs)
                            {
                                breakFlag = true;
                                break;
                            }
                        }
                        // breakFlag is true when some input property already has this type as its
                        // category, so no placeholder is needed.
                        if (!breakFlag)
                        {
                            myLTM[0].relConcepts[0].relConProperties.Add(new Properties
                            {
                                propName = "no " + urs,
                                propStrength = 10f,
                                propUr = urs,
                            });
                        }

                    }
                }
            }
            else
            {
                // For an existing concept, the shared flag and index are set by hand so
                // StrengthenExisting acts on it, with a base of 5 and trust level 2. Level 2
                // passes the check of 2 or less that allows weaker properties to be replaced.
                matched = true;
                currentlyMatched = maxIndex;
                //Only strengthen if it matches
                StrengthenExisting(memText, 5f, memConcepts, 2); //Strengthen it if it does exist!
            }
        }

        //Adds a basic memory with no relations
        public void AddNewSimpleMemory(string newMemory, float memStrength, string memEmotion = "none", bool makeUr = false)
        {
            // Case-insensitive lookup; if the concept is found, it is updated in place rather than
            // duplicated.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(newMemory, StringComparison.OrdinalIgnoreCase); });
            // New simple memories go to the front with no related entries, and memStrength is
            // stored as given, not multiplied by five as in AddToLTM.
            if (maxIndex == -1)
            {
                //add it
                myLTM.Insert(0, new LTMConcept
                {
                    conceptName = newMemory,
                    conceptStrength = memStrength,
                    emoTie = memEmotion,
                    isUrConcept = makeUr
                });
            }
            else
            {
                //it already exists - just over-write it to be safe
                myLTM[maxIndex].conceptStrength = memStrength;
                // An existing concept has its strength, emotion tie and ur flag overwritten, while
                // its links and contexts stay.
                myLTM[maxIndex].emoTie = memEmotion;
                myLTM[maxIndex].isUrConcept = makeUr;
            }
        }

        //NEEDED FOR UTTERANCE CHECKING IN ROBOT
        public bool AddNewMemFromUr(string newMemory, string urMem, float memStrength, string memEmotion)
        {
            // Creates newMemory only if it is unknown, copying the direction-2 links of urMem onto
            // it. Returns true when it creates the memory and false when the memory already
            // existed.
            incomingConcepts.Clear();

            // The lookup is case-insensitive, so a name that differs only in case counts as known
            // and the method returns false.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(newMemory, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex == -1)
            {
                //add it
                myLTM.Insert(0, new LTMConcept
                {
                    conceptName = newMemory,
                    conceptStrength = memStrength,
                    emoTie = memEmotion,
                });

                //New Relatings
                string[] propsAboutInfo = new string[] { };
                float[] propsAboutStrength = new float[] { };
                string[] propRelTypes = new string[] { };
                // MemRetTypesTwo fills propsAboutInfo with urMem's direction-2 targets. If urMem
                // is unknown or hidden, the arrays are empty and the new memory gets no links.
                float[] propRelStrength = new float[] { };

                //Try and find all concepts related to the hit UR object
                MemRetTypesTwo(urMem, ref propsAboutInfo, ref propsAboutStrength, false, false);
                //Add them to the new memory as a relation (with properties)
                if (propsAboutInfo.Length > 0)
                {
                    // Each direction-2 target of the ur becomes a direction-2 link on the new
                    // memory with the same strength, and MemRetWhatTypes then fills propRelTypes
                    // with that target's direction-1 types.
                    for (int x = 0; x < propsAboutInfo.Length; x++)
                    {
                        // Inserted at the front so relConcepts[0] is this entry when the
                        // placeholders are added below.
                        myLTM[0].relConcepts.Insert(0, new RelatedConcepts
                        {
                            relatedConcept = propsAboutInfo[x],
                            relConDirection = 2,
                            relConStrength = propsAboutStrength[x]
                        });
                        //Just in case it doesn't exist yet
                        NCheckConceptMatch(propsAboutInfo[x], string.Empty);
                        //Find properties for the related concept
                        MemRetWhatTypes(propsAboutInfo[x], ref propRelTypes, ref propRelStrength, false, false);
                        //Do the same as above in case urs don't exist in memory
                        if (propRelTypes.Length > 0)
                        {
                            // Each type becomes a "no <type>" placeholder at strength 10, marking
                            // that the new memory has no known value for it yet.
                            for (int y = 0; y < propRelTypes.Length; y++)
                            {
                                // propRelTypes is replaced for every target, so only the current
                                // target's types are added here.
                                myLTM[0].relConcepts[0].relConProperties.Add(new Properties
                                {
                                    propName = "no " + propRelTypes[y],
                                    propStrength = 10f,
                                    propUr = propRelTypes[y],
                                });
                            }
                        }
                    }
                }

                // The new memory sits at myLTM[0], since NCheckConceptMatch only appends.
                return true;
            }

            // Nothing changes when the memory already exists.
            return false;
        }

        //Adds a relation to a given concept - used for 'does x like y'
        public void AddRelConToMem(string memText, List<MemConceptGroup> memConcepts, string memEmotion = "none") //Needs to be checked for truthfullness
        {
            // Only memConcepts[0] is used, so the list must hold at least one group when memText
            // exists. Nothing happens if memText is unknown.
            incomingConcepts.Clear();

            // The concept is found case-insensitively; it is not created here.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                //Add related concept
                int i = 0;
                // Inserted at the front with the caller's direction, so relConcepts[0] is this
                // entry for the property loop below. No duplicate check is made.
                myLTM[maxIndex].relConcepts.Insert(0, new RelatedConcepts
                {
                    relatedConcept = memConcepts[i].memConcept,
                    relConDirection = memConcepts[i].memDirection,
                    relConStrength = memConcepts[i].memConStrength
                });
                //Just in case the related concept doesn't exist yet
                NCheckConceptMatch(memConcepts[i].memConcept, string.Empty);
                //Add related properties
                for (int p = 0; p < memConcepts[i].memProperties.Count; p++)
                {
                    // Properties are stored without propUr. NCheckConceptMatch passes the related
                    // concept as the category, so a new property value is linked under it both
                    // ways.
                    myLTM[maxIndex].relConcepts[0].relConProperties.Add(new Properties
                    {
                        propName = memConcepts[i].memProperties[p].propName,
                        propStrength = memConcepts[i].memProperties[p].propStrength
                    });
                    //Check if they exist
                    NCheckConceptMatch(memConcepts[i].memProperties[p].propName, memConcepts[i].memConcept);
                }
            }
        }

        //Adds a relation to a given Ur concept, also adds a reverse direction to that Ur Concept - used for 'does x like y'
        public void AddRelConToUr(string memText, List<MemConceptGroup> memConcepts, string memEmotion = "none") //Needs to be checked for truthfullness
        {
            // Like AddRelConToMem, but a direction-0 link also gets its reverse. Only
            // memConcepts[0] is read.
            incomingConcepts.Clear();

            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                //Add related concept
                int i = 0;
                // The link is inserted at the front with the caller's direction; its properties
                // are ignored in this method.
                myLTM[maxIndex].relConcepts.Insert(0, new RelatedConcepts
                {
                    relatedConcept = memConcepts[i].memConcept,
                    relConDirection = memConcepts[i].memDirection,
                    relConStrength = memConcepts[i].memConStrength
                });

                // Ensures the related concept exists before its reverse link is looked up below.
                NCheckConceptMatch(memConcepts[i].memConcept, string.Empty);

                // Direction 0 means memText owns the related concept as a member, so the member
                // gets a -1 link pointing back to memText at strength 50.
                if (memConcepts[i].memDirection == 0)
                {
                    //Add reverse direction, assuming urs are 0
                    var maxIndex1 = myLTM.FindIndex(delegate (LTMConcept rLTM) { return rLTM.conceptName.Equals(memConcepts[i].memConcept, StringComparison.OrdinalIgnoreCase); });
                    // The member is found because NCheckConceptMatch created or strengthened it
                    // just above.
                    myLTM[maxIndex1].relConcepts.Add(new RelatedConcepts
                    {
                        relatedConcept = memText,
                        relConDirection = -1,
                        relConStrength = 50f
                    });
                }
            }
        }

        public void ChangePropertyInMem(string memText, string relConText, string oldProp, List<Properties> memProps)
        {
            // Replaces one named property under a related concept with the given properties.
            incomingConcepts.Clear();

            //Change a property pointed at by some (possibly ur) concept
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // An unknown memText is ignored, but relConText and oldProp must exist under it:
            // FindIndex returns -1 otherwise, and the indexer throws.
            if (maxIndex != -1)
            {
                // Names are compared case-insensitively, and the first match is used.
                var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(relConText, StringComparison.OrdinalIgnoreCase); });
                var maxIndex2 = myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.FindIndex(delegate (Properties nLTM) { return nLTM.propName.Equals(oldProp, StringComparison.OrdinalIgnoreCase); });
                // The old property is removed before the new ones are appended, so a replacement
                // with the same name is not lost.
                myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.RemoveAt(maxIndex2);
                //If for some reason you need to add multiple properties here.
                for (int p = 0; p < memProps.Count; p++)
                {
                    // New properties are appended without propUr. MemMaintenance relies on this
                    // method to swap a weak property for another member of its category.
                    myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.Add(new Properties
                    {
                        propName = memProps[p].propName,
                        propStrength = memProps[p].propStrength
                    });
                    //Check if they exist
                    NCheckConceptMatch(memProps[p].propName, string.Empty);
                }
            }
        }

        //Changes the ur for a specific concept
        public void ChangeUrInMem(string memText, string urText)
        {
            // Moves memText under a new category, keeping the -1 link and the 0 back-link paired
            // on both sides.
            incomingConcepts.Clear();

            //Change a property pointed at by some (possibly ur) concept
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // The first -1 link is taken as the current category; any further -1 links stay.
                var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relConDirection.Equals(-1); });
                // The new category is created or strengthened by 5 before its index is taken.
                // NCheckConceptMatch only appends, so maxIndex stays valid.
                NCheckConceptMatch(urText, string.Empty);
                // The category's position is looked up only after it is certain to exist.
                var maxIndex2 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(urText, StringComparison.OrdinalIgnoreCase); });
                //Remove old ur if it exists
                if (maxIndex1 != -1)
                {
                    // The old category's name is read before removal, so its reverse link can be
                    // found after the forward link is gone.
                    string curUrName = myLTM[maxIndex].relConcepts[maxIndex1].relatedConcept;
                    var maxIndex3 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(curUrName, StringComparison.OrdinalIgnoreCase); });
                    // The forward link is removed first; the removal below works on a different
                    // concept's list, so no index in this list shifts.
                    myLTM[maxIndex].relConcepts.RemoveAt(maxIndex1);
                    //Remove the reverse
                    var maxIndex4 = myLTM[maxIndex3].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memText, StringComparison.OrdinalIgnoreCase); });
                    // Removes the old category's first entry naming memText, whatever its
                    // direction. If the old category is missing or lacks that entry, the index is
                    // -1 and RemoveAt throws.
                    myLTM[maxIndex3].relConcepts.RemoveAt(maxIndex4);
                }

                // Both new links use strength 50. Passing the current category removes the pair
                // and adds it back, so the category also gets the +5 from NCheckConceptMatch.
                myLTM[maxIndex].relConcepts.Add(new RelatedConcepts
                {
                    relatedConcept = urText,
                    relConDirection = -1,
                    relConStrength = 50f
                });
                //Add reverse, assuming urs are direction 0
                myLTM[maxIndex2].relConcepts.Add(new RelatedConcepts
                {
                    relatedConcept = memText,
                    relConDirection = 0,
                    relConStrength = 50f
                });
            }
        }

        //Changes the ur for a specific concept
        public void ChangeUrForUrInMem(string memText, string urText)
        {
            // Changes only memText's forward -1 link. No back-link is added or removed on either
            // the old or the new category.
            incomingConcepts.Clear();

            //Change a property pointed at by some (possibly ur) concept
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // The first -1 link counts as the current category, as in ChangeUrInMem.
                var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relConDirection.Equals(-1); });
                //Remove old ur if it exists
                if (maxIndex1 != -1)
                {
                    myLTM[maxIndex].relConcepts.RemoveAt(maxIndex1);
                }

                // Appended at the end of the list, so later searches for the first -1 link find it
                // only if no earlier -1 link remains.
                myLTM[maxIndex].relConcepts.Add(new RelatedConcepts
                {
                    relatedConcept = urText,
                    relConDirection = -1,
                    relConStrength = 50f
                });
                // Runs after the link is added, so the category exists as a concept; an existing
                // one gains 5.
                NCheckConceptMatch(urText, string.Empty);
            }
        }

        //This is for related/properties where existence isn't tested before
        private void NCheckConceptMatch(string inCon, string rConcept, float inConStr = 50f)
        {
            // Used wherever a name must exist as a concept: an existing one gains 5 strength,
            // capped at 100, and a missing one is created.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(inCon, StringComparison.OrdinalIgnoreCase); });
            // rConcept is ignored when the concept already exists, so no category links are added
            // for existing concepts.
            if (maxIndex >= 0)
            {
                //If match was found in memory, strengthen concept
                myLTM[maxIndex].conceptStrength += 5;
                // Only the upper bound is checked, since this path only adds.
                if (myLTM[maxIndex].conceptStrength > 100)
                {
                    myLTM[maxIndex].conceptStrength = 100;
                }
            }
            else //if it wasn't found
            {
                // Appended rather than inserted so positions held by callers, such as myLTM[0] in
                // AddToLTM, stay valid. inConStr defaults to 50.
                myLTM.Add(new LTMConcept { conceptName = inCon, conceptStrength = inConStr, emoTie = "none" });
                //If you're adding a relation from the ur obj in memory to a non-existing ur, then you also need to add a related to the new ur that points to the memory
                if (rConcept != string.Empty)
                {
                    // For a new value with a category, the two are linked both ways: the category
                    // gets 0 to the value, and the value gets -1 to the category.
                    int maxIndex1 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(rConcept, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndex1 >= 0)
                    {
                        //We just need to add a related on both concepts, not another new concept.
                        myLTM[maxIndex1].relConcepts.Insert(0, new RelatedConcepts
                        {
                            relatedConcept = inCon,
                            relConDirection = 0,
                            relConStrength = 50
                        });
                        // The new concept is the last item, because it was appended just above.
                        myLTM[myLTM.Count - 1].relConcepts.Add(new RelatedConcepts
                        {
                            relatedConcept = rConcept,
                            relConDirection = -1,
                            relConStrength = 50
                        });
                    }
                    else
                    {
                        // If the category is also unknown, the value gets its -1 link first and
                        // then the category is appended. After that the value is no longer the
                        // last item, so the order of these two steps matters.
                        myLTM[myLTM.Count - 1].relConcepts.Add(new RelatedConcepts
                        {
                            relatedConcept = rConcept,
                            relConDirection = -1,
                            relConStrength = 50
                        });
                        // A new category is flagged as an ur, takes the same starting strength as
                        // the value, and starts with its 0 link back to the value. For example,
                        // ("red", "colour", 60) creates red and colour at 60, linked both ways.
                        myLTM.Add(new LTMConcept { 
                            conceptName = rConcept, 
                            conceptStrength = inConStr, 
                            emoTie = "none",
                            isUrConcept = true,
                            relConcepts = new List<RelatedConcepts> 
                            {
                                new RelatedConcepts
                                {
                                    relatedConcept = inCon,
                                    relConDirection = 0,
                                    relConStrength = 50
                                }
                            }
                        });
                    }
                }
            }
        }

        //Checks whether a concept is matched in the Long Term Memory
        public bool CheckConceptMatch(string conceptText)
        {
            // Case-insensitive lookup. It records both the flag and the position so a following
            // StrengthenExisting call works on this concept.
            matched = false;
            // currentlyMatched stays -1 when nothing matches.
            currentlyMatched = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(conceptText, StringComparison.OrdinalIgnoreCase); });
            if (currentlyMatched != -1)
            {
                matched = true;
            }
            else
            {
                matched = false;
            }
            // The same value is left in the shared field for StrengthenExisting.
            return matched;
        }

        //Checks how many related concepts and properties are already in memory. This allows the strengthen function to not over-strengthen concepts based on 
        //similar association.
        public int CheckRelConMatch(List<MemConceptGroup> relatedConcepts)
        {
            // Counts how many stored concepts share a name with any group in the list, using exact
            // case-sensitive comparison.
            int matchedCount = 0;
            bool broken = false;
            // Each stored concept is counted at most once, because the inner loop stops at its
            // first matching group.
            foreach (LTMConcept thisConcept in myLTM)
            {
                for (int i = 0; i < relatedConcepts.Count; i++)
                {
                    // Exact equality is used here, unlike the case-insensitive lookups elsewhere.
                    if (relatedConcepts[i].memConcept == thisConcept.conceptName)
                    {
                        matchedCount++;
                        break;
                    }
                }
            }
            // For example, groups [dog, dog, cat] with both dog and cat stored give 2, because the
            // count is per stored concept.
            return matchedCount;
        }

        //Strengthens a memory if matched - including related concepts and properties
        public void StrengthenExisting(string memoryText, float strengthenAmount, List<MemConceptGroup> memoryRels, int noTrustSource)
        {
            // Acts only after a match has been recorded. Without a match, only the ViewLTM call at
            // the end runs, and it needs memoryText to exist.
            if (matched)
            {
                //Going to set this so it triggers less often, and is more pronounced when it does
                //Something 'real' must have happened to strengthen an existing memory

                //Set the base US to just 5, as 1 is easy to get and will happen lots
                float strengthenAmnt = 0;
                // strengthenAmount is the base change, which is reduced below when the incoming
                // relations or properties only partly match the stored ones.
                strengthenAmnt = strengthenAmount;

                //Also, how many related objects/properties in memory are NOT in the new information, and how many are matched
                int memRelIs = myLTM[currentlyMatched].relConcepts.Count;
                // memRelIs is read from the stored related count before the loop. Entries added by
                // AddRelConToMem below do not count toward it.
                int memRelMon = 0;
                int memPropIs = 0;
                // memPropIs totals the stored properties of matched relations, and memPropMon
                // counts the incoming properties found among them by name.
                int memPropMon = 0;

                //Check relationships and only strengthen relevant relationships
                foreach (MemConceptGroup memoryRel in memoryRels)
                {
                    // Each incoming relation is looked up case-insensitively among the matched
                    // concept's related entries.
                    var maxIndex1 = myLTM[currentlyMatched].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memoryRel.memConcept, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndex1 != -1)
                    {
                        // Repeated incoming groups for the same relation are each counted, so
                        // memRelMon can exceed memRelIs.
                        memRelMon++;
                        // Stored properties are counted before new ones are added, so a property
                        // added in this call does not raise the denominator.
                        memPropIs += myLTM[currentlyMatched].relConcepts[maxIndex1].relConProperties.Count;
                        foreach (Properties memRelProps in memoryRel.memProperties)
                        {
                            // A property with the same name gains 5 strength with no upper clamp.
                            var maxIndex2 = myLTM[currentlyMatched].relConcepts[maxIndex1].relConProperties.FindIndex(delegate (Properties nLTM) { return nLTM.propName.Equals(memRelProps.propName, StringComparison.OrdinalIgnoreCase); });
                            if (maxIndex2 != -1)
                            {
                                myLTM[currentlyMatched].relConcepts[maxIndex1].relConProperties[maxIndex2].propStrength += 5;
                                memPropMon++;
                            }
                            else
                            {
                                //New bit - gotta check if there's another property within that is the same Ur, if there is
                                //instead sub the propName and propStrength in.
                                string[] propCats = new string[] { };
                                // propCatsStr and propCats are not used; the category check below
                                // uses its own arrays.
                                int[] propCatsStr = new int[] { };
                                bool breakFlag = false;
                                foreach (Properties existProp in myLTM[currentlyMatched].relConcepts[maxIndex1].relConProperties)
                                {
                                    string[] retWhatCategory = new string[] { };
                                    float[] retWhatCategoryStr = new float[] { }; //Not used
                                    // Finds the stored property's first -1 category. Only position
                                    // 0 of that result is compared below.
                                    MemRetInAnyCat(existProp.propName, ref retWhatCategory, ref retWhatCategoryStr, false, false);
                                    // A stored property in the incoming property's category counts
                                    // as the same kind of slot, so it is updated rather than
                                    // added. For example, stored "red" and incoming "blue" both
                                    // under colour.
                                    if (retWhatCategory.Length > 0 && retWhatCategory[0] == memRelProps.propUr)
                                    {
                                        // Replacement needs the incoming property to be stronger
                                        // and noTrustSource to be 2 or lower; otherwise the stored
                                        // value stays.
                                        if(existProp.propStrength < memRelProps.propStrength && noTrustSource <= 2)
                                        {
                                            existProp.propName = memRelProps.propName;
                                            existProp.propStrength = memRelProps.propStrength;
                                        }
                                        // Once one stored property shares the category, no new
                                        // property is added, whether or not it was replaced.
                                        breakFlag = true;
                                        break;
                                    }
                                }

                                // Only a property in a new category is added, and its value is
                                // made a concept under its category.
                                if (!breakFlag)
                                {
                                    // Appended with its propUr, so later category checks against
                                    // this entry can use it.
                                    myLTM[currentlyMatched].relConcepts[maxIndex1].relConProperties.Add(new Properties
                                    {
                                        propName = memRelProps.propName,
                                        propStrength = memRelProps.propStrength,
                                        propUr = memRelProps.propUr,
                                    });
                                    // The value becomes a concept linked to its category if it was
                                    // unknown, or gains 5 if it was known.
                                    NCheckConceptMatch(memRelProps.propName, memRelProps.propUr);
                                }
                            }
                        }
                    }
                    else //Add a new related concept - with DIRECTION
                    {
                        // An unknown relation is added with its direction through AddRelConToMem,
                        // which reads only the first group and so takes a one-item list.
                        List<MemConceptGroup> singleCognEntry = new List<MemConceptGroup>();
                        singleCognEntry.Add(memoryRel);

                        // AddRelConToMem inserts at the front of relConcepts, but each iteration
                        // searches again by name, so no stale index is used.
                        AddRelConToMem(memoryText, singleCognEntry, "none");
                    }
                }

                // A concept with no stored relations counts as a full match, so it loses nothing
                // for relations.
                float memMRelP = 1;
                if (memRelIs != 0)
                {
                    // For example, 3 of 4 stored relations matched gives 0.75, which is not above
                    // 0.75 and so costs 4.
                    memMRelP = (float)memRelMon / (float)memRelIs;
                }

                // With no stored properties on matched relations, the property ratio also counts
                // as a full match.
                float memMPropP = 1;
                if (memPropIs != 0)
                {
                    memMPropP = (float)memPropMon / (float)memPropIs;
                }

                // Deduction steps: a ratio of exactly 1 costs nothing, above 0.75 costs 2, and
                // anything else costs 4. Both ratios are applied in turn. A ratio above 1 from
                // repeated groups falls into the minus-2 step.
                if (memMRelP == 1) //If they match exactly, don't minus anything
                {
                }
                else if (memMRelP > 0.75) //1/4 deducted for some missing
                {
                    strengthenAmnt -= 2;
                }
                else //Otherwise half it
                {
                    strengthenAmnt -= 4;
                }
                // For example, base 5 with relations at 0.75 (minus 4) and properties at 1 (no
                // cost) gives +1. Both ratios under 0.75 give 5 - 4 - 4 = -3.
                if (memMPropP == 1) //If they match exactly, don't minus anything
                {
                }
                else if (memMPropP > 0.75) //1/4 deducted for some missing
                {
                    strengthenAmnt -= 2;
                }
                else //Otherwise half it
                {
                    strengthenAmnt -= 4;
                }

                // The result can be negative, so a poor match weakens the concept.
                myLTM[currentlyMatched].conceptStrength += strengthenAmnt; //adjust by amount

                // The concept's strength is clamped to the range 0 to 100 after the change.
                if (myLTM[currentlyMatched].conceptStrength > 100) { myLTM[currentlyMatched].conceptStrength = 100; } //clamp to 100
                if (myLTM[currentlyMatched].conceptStrength < 0) { myLTM[currentlyMatched].conceptStrength = 0; } //clamp to zero

                // Reset so a later call needs a fresh match before it changes strengths again.
                matched = false; // reset matched flag to false so it doesn't keep looping
            }
            // Looks up memoryText by position, so a name not in memory makes this call throw,
            // whatever matched was.
            ViewLTM(memoryText);
        }

        /// <summary>
        /// Adds a story type name unless the exact, case-sensitive name is already listed.
        /// AddStoryType checks case-insensitively instead.
        /// </summary>
        public void AddNewType(string typeName)
        {
            // Case-sensitive comparison, so "Happy" and "happy" can both be listed.
            if (!listStoryTypes.Any(f => f == typeName))
            {
                listStoryTypes.Add(typeName);
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Same exact-match rule as AddNewType, for the emotion list.
        /// </summary>
        public void AddNewEmo(string emoName)
        {
            if (!listEmoTypes.Any(f => f == emoName))
            {
                listEmoTypes.Add(emoName);
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Called by AddMemContext for every context name, with the same exact-match rule.
        /// </summary>
        public void AddNewContext(string contextName)
        {
            if (!listContext.Any(f => f == contextName))
            {
                listContext.Add(contextName);
            }
            else
            {
                return;
            }
        }

        ///-------------------------------------------------------------------
        ///
        /// CHANGINGS AND DELETIONS
        ///
        /// -------------------------------------------------------------------

        public void DeleteMemory(string memText)
        {
            //Remove it AND any traces of it from memory
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // memText must exist; otherwise FindIndex gives -1 and RemoveAt throws.
            myLTM.RemoveAt(maxIndex);
            //Need to remove mentions now:

            foreach (LTMConcept thisConcept in myLTM)
            {
                // The scan runs on the remaining concepts. It removes links named memText and
                // property references to memText.
                for (int x = 0; x < thisConcept.relConcepts.Count; x++)
                {
                    // Exact case-sensitive comparison, unlike the case-insensitive lookup used to
                    // remove the concept itself.
                    if (thisConcept.relConcepts[x].relatedConcept == memText)
                    {
                        // Only the first link to memText per concept is removed, and the break
                        // stops this concept's scan, so later entries keep their properties as
                        // they are.
                        thisConcept.relConcepts.RemoveAt(x);
                        //Only mentioned once or nothing would break
                        break;
                    }
                    // For entries scanned before any matching link, properties whose value or
                    // category is memText are removed.
                    thisConcept.relConcepts[x].relConProperties.RemoveAll(props => props.propName == memText);
                    thisConcept.relConcepts[x].relConProperties.RemoveAll(props => props.propUr == memText);
                }
            }
        }

        /// <summary>
        /// Removes the first related entry with the given name from one concept. Both names must
        /// exist, or RemoveAt gets -1 and throws. No reverse link is touched.
        /// </summary>
        public void DeleteRelCon(string memText, string memConceptName)
        {
            // The concept lookup is case-insensitive, as is the related-entry lookup below.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memConceptName, StringComparison.OrdinalIgnoreCase); });
            // Only memText's side changes; the related concept keeps any link back.
            myLTM[maxIndex].relConcepts.RemoveAt(maxIndex1);
        }

        /// <summary>
        /// Removes a property, or turns it into a "no &lt;category&gt;" placeholder when the value
        /// has a category.
        /// </summary>
        public void DeleteRelConProp(string memText, string memConceptName, string memProp)
        {
            // The concept, relation and property must all exist; any -1 index makes the later
            // indexing throw.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memConceptName, StringComparison.OrdinalIgnoreCase); });
            var maxIndex2 = myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.FindIndex(delegate (Properties nLTM) { return nLTM.propName.Equals(memProp, StringComparison.OrdinalIgnoreCase); });
            string[] propsAboutInfo = new string[] { };
            float[] propsAboutStrength = new float[] { };
            // Only the value's first -1 category is used. For example, if red is a type of colour,
            // the property becomes "no colour" at strength 10 with category colour.
            MemRetInAnyCat(memProp, ref propsAboutInfo, ref propsAboutStrength, false, false);
            if (propsAboutInfo.Length > 0)
            {
                // Rewriting the property in place keeps its slot, matching the placeholders
                // AddToLTM creates.
                myLTM[maxIndex].relConcepts[maxIndex1].relConProperties[maxIndex2].propName = "no " + propsAboutInfo[0];
                myLTM[maxIndex].relConcepts[maxIndex1].relConProperties[maxIndex2].propStrength = 10;
                myLTM[maxIndex].relConcepts[maxIndex1].relConProperties[maxIndex2].propUr = propsAboutInfo[0];
            }
            else
            {
                // A value with no known category, or one that is unknown or hidden, is removed
                // outright.
                myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.RemoveAt(maxIndex2);
            }
        }

        /// <summary>
        /// Removes the link between memText and its category on both sides. The concept, the
        /// category and both links must exist.
        /// </summary>
        public void DeleteMemUr(string memText, string memConceptName)
        {
            // Case-insensitive lookups; both concepts are found before either list changes.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memConceptName, StringComparison.OrdinalIgnoreCase); });
            // The category's position in myLTM is unaffected by removing entries from relConcepts
            // lists.
            var maxIndex2 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memConceptName, StringComparison.OrdinalIgnoreCase); });
            // The forward link is removed before the reverse lookup, as in ChangeUrInMem.
            myLTM[maxIndex].relConcepts.RemoveAt(maxIndex1);
            var maxIndex3 = myLTM[maxIndex2].relConcepts.FindIndex(delegate (RelatedConcepts nLTM) { return nLTM.relatedConcept.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // Removes the category's first entry naming memText, whatever its direction.
            myLTM[maxIndex2].relConcepts.RemoveAt(maxIndex3);
        }

        ///-------------------------------------------------------------------
        ///
        /// RETRIEVAL FUNCTIONS - TOP LEVEL
        ///
        /// -------------------------------------------------------------------

        public bool MemRetDoIKnow(string memText, bool changeOthers = false)
        {
            //Search for info
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // Hidden concepts are reported as unknown even though they are stored.
            if (maxIndex != -1)
            {
                // Weakening others happens only when the concept is found and not hidden.
                if (myLTM[maxIndex].obfuscated == false)
                {
                    // With changeOthers set, recalling this concept weakens other concepts that
                    // share one of its contexts.
                    if(changeOthers == true)
                    {
                        WeakenSimilarContexts(memText);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        //The wider 'do you know x'
        public void MemRetAllKnown(string aboutX, ref string[] iKnow, bool interference = false, bool changeOthers = false) //Should only return objects w/ the exact related concept
        {
            // Builds readable statements about aboutX from all its related entries and their
            // properties.
            List<string> returnKnown = new List<string>();

            //Search for info
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(aboutX, StringComparison.OrdinalIgnoreCase); });
            // An unknown or hidden concept yields an empty array, not null.
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(aboutX);
                    }
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        //Include distortion
                        if (interference == true)
                        {
                            if (OutputInterference(returnKnown.Count + 1))
                            {
                                returnKnown.Add("Something I can't remember ...");
                                continue;
                            }
                        }
                        // Each direction maps to one sentence. 1 means aboutX has the item, -1
                        // means aboutX is a type of it, and 0 means the item is part of aboutX.
                        // Other values, including 2, use the "has" wording.
                        switch (relCon.relConDirection)
                        {
                            case 1:
                                returnKnown.Add(aboutX + " has " + relCon.relatedConcept);
                                break;
                            case -1:
                                returnKnown.Add(aboutX + " is a type of " + relCon.relatedConcept);
                                break;
                            case 0:
                                returnKnown.Add(relCon.relatedConcept + " is part of the concept " + aboutX);
                                break;
                            default:
                                returnKnown.Add(aboutX + " has " + relCon.relatedConcept);
                                break;
                        }
                        // Each property becomes its own line after its relation, as "aboutX is
                        // value". It is not tied to the relation's name in the text.
                        if (relCon.relConProperties.Count > 0)
                        {
                            foreach (Properties prop in relCon.relConProperties)
                            {
                                if (interference == true)
                                {
                                    // A forgotten property is replaced by a placeholder, and
                                    // continue moves on to the next property of the same relation.
                                    if (OutputInterference(returnKnown.Count + 1))
                                    {
                                        returnKnown.Add("Something I can't remember ...");
                                        continue;
                                    }
                                }

                                returnKnown.Add(aboutX + " is " + prop.propName);
                            }
                        }
                    }
                    // The array is set only here or in the empty branches, so the caller's array
                    // is replaced on every path.
                    iKnow = returnKnown.ToArray();
                }
                else
                {
                    iKnow = new string[] { };
                }
            }
            else
            {
                iKnow = new string[] { };
            }
        }

        //Do you know something about x
        public string MemRetOneKnown(string oneInfo, string aboutX, ref string[] propsAboutInfo, ref float[] propsAboutStrength, bool interference = false, bool changeOthers = false) //Should only return objects w/ the exact related concept
        {
            // Returns a status sentence and fills the two arrays with the properties aboutX holds
            // under oneInfo.
            string retVal = string.Empty;
            string[] tmPropsAboutInfo = new string[] { };
            float[] tmPropsAboutStrength = new float[] { };

            // Lookups are case-insensitive. The status messages below tell apart an unknown
            // concept, a hidden one, a missing relation, and a relation with no properties.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(aboutX, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(aboutX);
                    }
                    // oneInfo is matched against the names of aboutX's related entries, not
                    // against property values.
                    var maxIndex1 = myLTM[maxIndex].relConcepts.FindIndex(delegate (RelatedConcepts nRelCon) { return nRelCon.relatedConcept.Equals(oneInfo, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndex1 != -1)
                    {
                        if (changeOthers == true)
                        {
                            WeakenSimilarContexts(oneInfo);
                        }
                        // Arrays are sized to the property count, and forgotten properties keep
                        // their slot with a placeholder and strength 0. That way the two arrays
                        // stay the same length and in line.
                        if (myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.Count > 0)
                        {
                            Array.Resize(ref tmPropsAboutInfo, myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.Count);
                            Array.Resize(ref tmPropsAboutStrength, myLTM[maxIndex].relConcepts[maxIndex1].relConProperties.Count);
                            int propCount = 0;
                            foreach (Properties prop in myLTM[maxIndex].relConcepts[maxIndex1].relConProperties)
                            {
                                //Include distortion
                                if (interference == true)
                                {
                                    // Numbering starts at 1 for each call, so the first
                                    // maxMemObjects - 1 properties always appear.
                                    if (OutputInterference(propCount + 1))
                                    {
                                        tmPropsAboutInfo[propCount] = "Something I can't remember ...";
                                        tmPropsAboutStrength[propCount] = 0;
                                        propCount++;
                                        continue;
                                    }
                                }

                                tmPropsAboutInfo[propCount] = prop.propName;
                                tmPropsAboutStrength[propCount] = prop.propStrength;
                                propCount++;
                            }

                            // Returned even if every property was replaced by a placeholder.
                            retVal = "I know about that!";
                        }
                        else
                        {
                            // The relation exists but has no properties, so the arrays stay empty.
                            retVal = "I can't remember that.";

                        }
                    }
                    else
                    {
                        retVal = "I know about " + aboutX + ", but I don't know about " + aboutX + "'s " + oneInfo + ".";
                    }
                }
                else
                {
                    retVal = "Don't remember that (" + aboutX + ")";
                }
                
            }
            else
            {
                retVal = "Don't know of that (" + aboutX + ")";
            }
            // The output arrays are assigned on every path, empty unless properties were found.
            propsAboutInfo = tmPropsAboutInfo;
            propsAboutStrength = tmPropsAboutStrength;
            return retVal;
        }

        //Return if something fits in a category or not
        public int MemRetInCat(string oneInfo, string inThisCat, bool changeOthers = false)
        {
            //Set up return value
            int retVal = 0;

            //First locate oneInfo  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(oneInfo, StringComparison.OrdinalIgnoreCase); });
            // Return codes: 1 if inThisCat lists oneInfo, 0 if the category exists without it, -1
            // if the category is unknown, and 2 if oneInfo is unknown or hidden. oneInfo is
            // checked first.
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(oneInfo);
                    }
                    //Then locate category in main list
                    var maxIndex1 = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(inThisCat, StringComparison.OrdinalIgnoreCase); });
                    // The category is not checked for hiding; only oneInfo is.
                    if (maxIndex1 != -1)
                    {
                        //If the category is there, check each related concept for the oneInfo
                        foreach (RelatedConcepts relCon in myLTM[maxIndex1].relConcepts)
                        {
                            // Any direction counts, and the name is compared exactly
                            // (case-sensitive), so a link with different case gives 0.
                            if (relCon.relatedConcept == oneInfo)
                            {
                                retVal = 1;
                            }
                        }
                    }
                    else
                    {
                        // -1 means the category concept is unknown, even though oneInfo is known.
                        retVal = -1;
                    }
                }
                else
                {
                    // A hidden oneInfo returns the same 2 as an unknown one, so callers cannot
                    // tell the two apart.
                    retVal = 2;
                }
            }
            else
            {
                // 2 for an unknown oneInfo.
                retVal = 2;
            }

            return retVal;
        }

        //Return category names (and strengths) object can fit into
        public void MemRetInAnyCat(string oneInfo, ref string[] anyCats, ref float[] anyStrength, bool interference = false, bool changeOthers = false)
        {
            // Lists the categories of oneInfo, meaning its -1 links, with their strengths. Several
            // methods use only element 0 as the main category.
            List<string> tmpCats = new List<string>();
            List<float> tmpStrength = new List<float>();

            //First locate oneInfo in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(oneInfo, StringComparison.OrdinalIgnoreCase); });
            // Unknown and hidden concepts are both treated as having no categories.
            if (maxIndex != -1 && myLTM[maxIndex].obfuscated == false)
            {
                if (changeOthers == true)
                {
                    WeakenSimilarContexts(oneInfo);
                }

                foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                {
                    // Only -1 links count; they point from a member to the category above it.
                    if (relCon.relConDirection == -1)
                    {
                        //Include distortion
                        if (interference == true)
                        {
                            // A forgotten category is kept as a placeholder with strength 0, so
                            // element 0 can be the placeholder text when interference is on.
                            if (OutputInterference(tmpCats.Count + 1))
                            {
                                tmpCats.Add("Something I can't remember ...");
                                tmpStrength.Add(0);
                                continue;
                            }
                        }
                        tmpCats.Add(relCon.relatedConcept);
                        tmpStrength.Add(relCon.relConStrength);
                    }
                }
            }
            //Otherwise they return as 0
            if (tmpCats.Count > 0)
            {
                // Assigned in list order, so element 0 is the first -1 link in relConcepts.
                anyCats = tmpCats.ToArray();
                anyStrength = tmpStrength.ToArray();
            }
            else
            {
                anyCats = new string[] { };
                anyStrength = new float[] { }; ;
            }
        }

        //Return what type(s) a generic object is - REQUIRED FOR ROBOT
        public void MemRetWhatTypes(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Returns the direction-1 targets of xGenItem, meaning what it has or its types.
            // AddToLTM and AddNewMemFromUr use these to add "no <type>" placeholders.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            // An unknown or hidden item gives empty arrays.
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(xGenItem);
                    }
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        // Only direction 1 is collected here; MemRetWhatTypesBoth also takes
                        // direction 2.
                        if (relCon.relConDirection == 1)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                // Forgotten entries take a slot with strength 0, so the two arrays
                                // stay in line.
                                if (OutputInterference(retTypes.Count + 1))
                                {
                                    retTypes.Add("Something I can't remember ...");
                                    retStrength.Add(0);
                                    continue;
                                }
                            }
                            retTypes.Add(relCon.relatedConcept);
                            retStrength.Add(relCon.relConStrength);
                        }
                    }
                    // Output order follows relConcepts, where front inserts come first.
                    typesAboutX = retTypes.ToArray();
                    typeStrength = retStrength.ToArray();
                }
                else
                {
                    typesAboutX = new string[] { };
                    typeStrength = new float[] { }; ;
                }
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        //Changed for 3.0 to allow two-way listening to urs
        public void MemRetWhatTypesBoth(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Collects both direction 1 and direction 2 links.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            // No hidden check here, so a hidden concept still returns its links, unlike the other
            // MemRet type methods.
            if (maxIndex != -1)
            {
                if (changeOthers == true)
                {
                    WeakenSimilarContexts(xGenItem);
                }
                foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                {
                    // Direction 2 links are the ones AddNewMemFromUr creates from a ur's links.
                    if (relCon.relConDirection == 1 || relCon.relConDirection == 2)
                    {
                        //Include distortion
                        if (interference == true)
                        {
                            if (OutputInterference(retTypes.Count + 1))
                            {
                                retTypes.Add("Something I can't remember ...");
                                retStrength.Add(0);
                                continue;
                            }
                        }
                        retTypes.Add(relCon.relatedConcept);
                        retStrength.Add(relCon.relConStrength);
                    }
                }
                // Empty arrays only when the item is unknown.
                typesAboutX = retTypes.ToArray();
                typeStrength = retStrength.ToArray();
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        //3.0 - returns 2s
        public void MemRetTypesTwo(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Returns only the direction-2 links, which AddNewMemFromUr copies from a ur to a new
            // memory.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            string[] propsAboutInfo = new string[] { };

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            // An unknown or hidden item gives empty arrays, so AddNewMemFromUr then adds no links.
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(xGenItem);
                    }
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        // Only direction 2 is collected; 1, -1 and 0 are skipped.
                        if (relCon.relConDirection == 2)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(retTypes.Count + 1))
                                {
                                    retTypes.Add("Something I can't remember ...");
                                    retStrength.Add(0);
                                    continue;
                                }
                            }
                            retTypes.Add(relCon.relatedConcept);
                            retStrength.Add(relCon.relConStrength);
                        }
                    }
                    typesAboutX = retTypes.ToArray();
                    typeStrength = retStrength.ToArray();
                }
                else
                {
                    typesAboutX = new string[] { };
                    typeStrength = new float[] { }; ;
                }
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        /// <summary>
        /// Collects direction 1 and 2 links, plus any direction-0 links whose target appears in the
        /// ur list.
        /// </summary>
        public void MemRetTypesPlusUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Output order follows relConcepts; a related entry can add both a direction 1 or 2
            // line and, via the ur loop, a direction-0 line only if its direction is 0, so no
            // entry is added twice through both paths.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            string[] propsAboutInfo = new string[] { };

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(xGenItem);
                    }

                    // Builds the ur list once per call, without interference, from every
                    // non-hidden concept.
                    MemRetAllUrConcepts(ref propsAboutInfo, false);
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        // Same filter as MemRetWhatTypesBoth.
                        if(relCon.relConDirection == 1 || relCon.relConDirection == 2)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(retTypes.Count + 1))
                                {
                                    retTypes.Add("Something I can't remember ...");
                                    retStrength.Add(0);
                                    continue;
                                }
                            }
                            retTypes.Add(relCon.relatedConcept);
                            retStrength.Add(relCon.relConStrength);
                        }
                       // Compared exactly (case-sensitive) against each listed ur. A name that
                       // appears twice in that list adds the member twice.
                       foreach (string ur in propsAboutInfo)
                        {
                            //Need to account for not just being related to an ur, but also that ur having a relation to memText
                            if(relCon.relatedConcept == ur && relCon.relConDirection == 0)
                            {
                                // Here continue moves to the next ur name, not to the next related
                                // entry.
                                if (interference == true)
                                {
                                    if (OutputInterference(retTypes.Count + 1))
                                    {
                                        retTypes.Add("Something I can't remember ...");
                                        retStrength.Add(0);
                                        continue;
                                    }
                                }
                                retTypes.Add(relCon.relatedConcept);
                                retStrength.Add(relCon.relConStrength);
                            }
                        }
                    }
                    typesAboutX = retTypes.ToArray();
                    typeStrength = retStrength.ToArray();
                }
                else
                {
                    typesAboutX = new string[] { };
                    typeStrength = new float[] { }; ;
                }
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        //Return what type(s) a ur thing is
        public void MemRetWhatInUr(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Returns the direction-0 links of a ur, meaning its members. MemMaintenance picks a
            // random replacement property from these.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(xGenItem);
                    }
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        // Only direction 0, which ChangeUrInMem, AddRelConToUr and
                        // NCheckConceptMatch create on the category side.
                        if (relCon.relConDirection == 0)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(retTypes.Count + 1))
                                {
                                    retTypes.Add("Something I can't remember ...");
                                    retStrength.Add(0);
                                    continue;
                                }
                            }
                            retTypes.Add(relCon.relatedConcept);
                            retStrength.Add(relCon.relConStrength);
                        }
                    }
                    typesAboutX = retTypes.ToArray();
                    typeStrength = retStrength.ToArray();
                }
                else
                {
                    typesAboutX = new string[] { };
                    typeStrength = new float[] { }; ;
                }
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        //Returns everything the item is related to (direction 0 and up)
        public void MemRetWhatInAll(string xGenItem, ref string[] typesAboutX, ref float[] typeStrength, bool interference = false, bool changeOthers = false)
        {
            // Collects links of direction 0, 1 and 2, leaving out only the -1 links to categories.
            List<string> retTypes = new List<string>();
            List<float> retStrength = new List<float>();

            //First locate xGenItem  in main list
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(xGenItem, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                if (myLTM[maxIndex].obfuscated == false)
                {
                    if (changeOthers == true)
                    {
                        WeakenSimilarContexts(xGenItem);
                    }
                    foreach (RelatedConcepts relCon in myLTM[maxIndex].relConcepts)
                    {
                        // The test is zero or above, so any other non-negative direction would be
                        // included too.
                        if (relCon.relConDirection >= 0)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(retTypes.Count + 1))
                                {
                                    retTypes.Add("Something I can't remember ...");
                                    retStrength.Add(0);
                                    continue;
                                }
                            }
                            retTypes.Add(relCon.relatedConcept);
                            retStrength.Add(relCon.relConStrength);
                        }
                    }
                    typesAboutX = retTypes.ToArray();
                    typeStrength = retStrength.ToArray();
                }
                else
                {
                    typesAboutX = new string[] { };
                    typeStrength = new float[] { }; ;
                }
            }
            else
            {
                typesAboutX = new string[] { };
                typeStrength = new float[] { }; ;
            }
        }

        //Return all memories known (except obfuscated)
        public void MemRetAllConcepts(ref string[] allConcepts, bool interference = false)
        {
            // Lists the names of all non-hidden concepts in myLTM order.
            List<string> lstAllConcepts = new List<string>();

            foreach (LTMConcept myLtm in myLTM)
            {
                // Hidden concepts are skipped before numbering, so they do not use up recall
                // slots.
                if (myLtm.obfuscated == false)
                {
                    //Include distortion
                    if (interference == true)
                    {
                        // Positions count kept items and placeholders, so the first maxMemObjects
                        // - 1 names always appear.
                        if (OutputInterference(lstAllConcepts.Count + 1))
                        {
                            lstAllConcepts.Add("Something I can't remember ...");
                            continue;
                        }
                    }

                    lstAllConcepts.Add(myLtm.conceptName);
                }
            }

            // An empty result gives an empty array.
            if (lstAllConcepts.Count > 0)
            {
                allConcepts = lstAllConcepts.ToArray();
            }
            else
            {
                allConcepts = new string[] { };
            }
        }

        //Returns any concepts that aren't fully urs
        public void MemRetAllNonUrConcepts(ref string[] allNonUrConcepts, bool interference = false)
        {
            // A concept counts as a non-ur if it has no related entries, or if at least one of its
            // links is not direction 0.
            List<string> lstAllConcepts = new List<string>();

            foreach (LTMConcept myLtm in myLTM)
            {
                // Only non-hidden concepts are considered.
                if (myLtm.obfuscated == false)
                {
                    //No related concepts at all counts.
                    if (myLtm.relConcepts.Count == 0)
                    {
                        //Include distortion
                        if (interference == true)
                        {
                            if (OutputInterference(lstAllConcepts.Count + 1))
                            {
                                lstAllConcepts.Add("Something I can't remember ...");
                                continue;
                            }
                        }
                        lstAllConcepts.Add(myLtm.conceptName);
                    }
                    else
                    {
                        //Any not zero is not ur
                        foreach (RelatedConcepts relCon in myLtm.relConcepts)
                        {
                            // The first non-zero link adds the name once, and the break stops the
                            // scan. A concept whose links are all direction 0 is left out.
                            if (relCon.relConDirection != 0)
                            {
                                //Include distortion
                                if (interference == true)
                                {
                                    if (OutputInterference(lstAllConcepts.Count + 1))
                                    {
                                        lstAllConcepts.Add("Something I can't remember ...");
                                        continue;
                                    }
                                }
                                lstAllConcepts.Add(myLtm.conceptName);
                                // The break comes only after a real name; after a placeholder,
                                // continue goes on through the links, so one concept can add more
                                // than one entry.
                                break;
                            }
                        }
                    }
                }
            }

            if (lstAllConcepts.Count > 0)
            {
                allNonUrConcepts = lstAllConcepts.ToArray();
            }
            else
            {
                allNonUrConcepts = new string[] { };
            }
        }

        //Returns any concepts that are fully urs.
        public void MemRetAllUrConcepts(ref string[] allUrConcepts, bool interference = false)
        {
            // A concept counts as a ur if it has a direction 0 or 2 link, or if every link it has
            // is -1.
            List<string> lstAllConcepts = new List<string>();

            foreach (LTMConcept myLtm in myLTM)
            {
                if (myLtm.obfuscated == false)
                {
                    // zeorCount counts -1 links, despite its name. It is compared with the link
                    // count after the scan.
                    int zeorCount = 0;
                    //No related concepts at all counts.
                    if (myLtm.relConcepts.Count == 0)
                    {
                        //Include distortion
                        if (interference == true)
                        {
                            // A concept with no links is added here and again by the check below
                            // (0 equals 0), so it is listed twice.
                            if (OutputInterference(lstAllConcepts.Count + 1))
                            {
                                lstAllConcepts.Add("Something I can't remember ...");
                                continue;
                            }
                        }
                        // The name is listed without a break, so the check below can list it
                        // again.
                        lstAllConcepts.Add(myLtm.conceptName);
                        
                    }
                    foreach (RelatedConcepts relCon in myLtm.relConcepts)
                    {
                        // A direction 0 or 2 link shows the concept heads a group, so it is listed
                        // once and the break stops the scan.
                        if(relCon.relConDirection == 0 || relCon.relConDirection == 2)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(lstAllConcepts.Count + 1))
                                {
                                    lstAllConcepts.Add("Something I can't remember ...");
                                    continue;
                                }
                            }
                            lstAllConcepts.Add(myLtm.conceptName);
                            // After this break zeorCount stays below the link count, so the check
                            // below does not list the concept again.
                            break;
                        }
                        //Or this option, for otherwise counting 'zeros'
                        if (relCon.relConDirection == -1)
                        {
                            // Counts -1 links toward the all-minus-one test.
                            zeorCount++;
                        }
                    }
                    // For example, a concept whose two links are both -1 is listed, while one with
                    // -1 and 1 is not.
                    if(zeorCount == myLtm.relConcepts.Count) //whether all count as 0, meaning, they're urs because they only related to urs pointing to them.
                    {
                        lstAllConcepts.Add(myLtm.conceptName);
                    }

                }
            }

            if (lstAllConcepts.Count > 0)
            {
                allUrConcepts = lstAllConcepts.ToArray();
            }
            else
            {
                allUrConcepts = new string[] { };
            }
        }

        //Checks if something is a ur quickly
        public bool CheckIfUrQuick(string memText)
        {
            // Reads only the stored isUrConcept flag. It ignores links and hiding, unlike
            // MemRetAllUrConcepts.
            bool isUr = false;

            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // Unknown names return false.
            if (maxIndex != -1 && myLTM[maxIndex].isUrConcept)
            {
                isUr = true;
            }

            return isUr;
        }

        //Return emo tie for a memory - empty if the memory isn't known
        public String MemRetEmoTie(string memText)
        {
            // Returns the stored emotion tie whether or not the concept is hidden.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // New concepts default to "none" in most add paths.
                return myLTM[maxIndex].emoTie;
            }
            else
            {
                // An empty string means the concept is unknown.
                return string.Empty;
            }
        }

        //Return stories on a given concept
        public void MemRetStories(string memText, ref string[] memStories, bool interference = false)
        {
            // Lists non-hidden stories that include memText among their concepts, in story order.
            List<string> tmStories = new List<string>();

            foreach (LTMStories thisStory in myStories)
            {
                // Hidden stories are left out.
                if (thisStory.obfuscated == false)
                {
                    foreach (string storyCon in thisStory.storyConcept)
                    {
                        // Exact case-sensitive comparison, unlike the case-insensitive story
                        // lookups elsewhere.
                        if (storyCon == memText)
                        {
                            //Include distortion
                            if (interference == true)
                            {
                                if (OutputInterference(tmStories.Count + 1))
                                {
                                    tmStories.Add("Something I can't remember ...");
                                    continue;
                                }
                            }
                            tmStories.Add(thisStory.storyText);
                            // The break ends the scan after a real hit, so a story is listed once.
                            // After a placeholder, continue goes on to the story's other concepts.
                            break;
                        }
                    }
                }
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Return all stories
        public void MemRetAllStories(ref string[] memStories, bool interference = false)
        {
            // Lists all non-hidden stories with interference applied, numbering each by its output
            // position.
            List<string> tmStories = new List<string>();

            foreach (LTMStories thisStory in myStories)
            {
                if (thisStory.obfuscated == false)
                {
                    //Include distortion
                    if (interference == true)
                    {
                        if (OutputInterference(tmStories.Count + 1))
                        {
                            tmStories.Add("Something I can't remember ...");
                            continue;
                        }
                    }

                    tmStories.Add(thisStory.storyText);
                }
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Find out if a story exists already (for non-dupe)
        public bool StoryDoIKnow(string storyText)
        {
            //Search for info
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // A hidden story is reported as unknown. The text is compared case-insensitively.
            if (maxIndex != -1)
            {
                // AddWholeStory uses the same case-insensitive lookup, so this test matches its
                // duplicate rule.
                if (myStories[maxIndex].obfuscated == false)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        //Return stories on a given story concept
        public void StoryRetOnConcept(string[] stryConcept, ref string[] memStories, bool interference = false)
        {
            // Returns each story holding any of the given concepts, once each, in order of first
            // hit. Hidden stories are included.
            List<string> tmStories = new List<string>();

            // Concepts are processed in the given order, which sets the output order.
            foreach (string thisConcept in stryConcept)
            {
                List<LTMStories> theseStories = new List<LTMStories>();

                //METHOD FROM https://stackoverflow.com/questions/871261/c-sharp-array-contains-or-in-operator
                theseStories = myStories.FindAll(nLTM => nLTM.storyConcept.Contains(thisConcept, StringComparer.OrdinalIgnoreCase));

                // Stories are matched case-insensitively, but duplicates are dropped by exact
                // text.
                for (int i = 0; i < theseStories.Count; i++)
                {
                    // Exists scans the growing list, so each story text is added once.
                    if (!tmStories.Exists(element => element.Equals(theseStories[i].storyText)))
                    {
                        tmStories.Add(theseStories[i].storyText);
                    }
                }

                
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Return stories on a given story type
        public void StoryRetOnType(string[] stryType, ref string[] memStories, bool interference = false)
        {
            // Same union and dedupe as StoryRetOnConcept, but keyed on story types; hidden stories
            // are included.
            List<string> tmStories = new List<string>();
            List<LTMStories> theseStories = new List<LTMStories>();

            // The loop variable holds a type name, despite being called thisConcept.
            foreach (string thisConcept in stryType)
            {
                //METHOD FROM https://stackoverflow.com/questions/871261/c-sharp-array-contains-or-in-operator
                theseStories = myStories.FindAll(nLTM => nLTM.storyType.Contains(thisConcept, StringComparer.OrdinalIgnoreCase));

                for (int i = 0; i < theseStories.Count; i++)
                {
                    // Exact text comparison for dedupe.
                    if (!tmStories.Exists(element => element.Equals(theseStories[i].storyText)))
                    {
                        tmStories.Add(theseStories[i].storyText);
                    }
                }
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Return stories on a given story emotion
        public void StoryRetOnEmotion(string[] stryEmotion, ref string[] memStories, bool interference = false)
        {
            // Same pattern as StoryRetOnType, keyed on story emotions.
            List<string> tmStories = new List<string>();
            List<LTMStories> theseStories = new List<LTMStories>();

            foreach (string thisConcept in stryEmotion)
            {
                //METHOD FROM https://stackoverflow.com/questions/871261/c-sharp-array-contains-or-in-operator
                theseStories = myStories.FindAll(nLTM => nLTM.storyEmotion.Contains(thisConcept, StringComparer.OrdinalIgnoreCase));

                for (int i = 0; i < theseStories.Count; i++)
                {
                    if (!tmStories.Exists(element => element.Equals(theseStories[i].storyText)))
                    {
                        tmStories.Add(theseStories[i].storyText);
                    }
                }
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Return stories on a given story strength
        public void StoryRetOnStrength(float stryStrength, string relation, ref string[] memStories, bool interference = false)
        {
            // Selects stories by comparing their strength with stryStrength. Hidden stories are
            // included, and results are not deduped because each story is tested once.
            List<string> tmStories = new List<string>();
            List<LTMStories> theseStories = new List<LTMStories>();

            // relation must be one of <, <=, =, > or >=; any other string behaves like =.
            switch (relation)
            {
                case "<":
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength < stryStrength);
                    break;
                case "<=":
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength <= stryStrength);
                    break;
                // Exact float equality, so only stories with exactly that strength match, for
                // example 55 but not 55.0001.
                case "=":
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength == stryStrength);
                    break;
                case ">":
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength > stryStrength);
                    break;
                case ">=":
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength >= stryStrength);
                    break;
                default:
                    theseStories = myStories.FindAll(nLTM => nLTM.storyStrength == stryStrength);
                    break;
            }
            for (int i = 0; i < theseStories.Count; i++)
            {
                tmStories.Add(theseStories[i].storyText);
            }

            if (tmStories.Count > 0)
            {
                memStories = tmStories.ToArray();
            }
            else
            {
                memStories = new string[] { };
            }
        }

        //Return the concepts in a story
        public void StoryRetConcepts(string storyText, ref string[] storyConcepts, bool interference = false)
        {
            // Returns a story's concepts, with interference numbering by output position.
            List<string> lstStories = new List<string>();

            //Search for story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // An unknown story gives an empty array; hidden stories are still read.
            if (maxIndex != -1)
            {
                foreach (string story in myStories[maxIndex].storyConcept)
                {
                    //Include distortion
                    if (interference == true)
                    {
                        if (OutputInterference(lstStories.Count + 1))
                        {
                            lstStories.Add("Something I can't remember ...");
                            continue;
                        }
                    }

                    lstStories.Add(story);
                }
            }

            if (lstStories.Count > 0)
            {
                storyConcepts = lstStories.ToArray();
            }
            else
            {
                storyConcepts = new string[] { };
            }
        }

        //Return the types in a story
        public void StoryRetTypes(string storyText, ref string[] storyTypes, bool interference = false)
        {
            // Returns a story's types with interference applied.
            List<string> lstTypes = new List<string>();

            //Search for story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist; a -1 index from FindIndex makes this indexing throw.
            foreach (string type in myStories[maxIndex].storyType)
            {
                //Include distortion
                if (interference == true)
                {
                    if (OutputInterference(lstTypes.Count + 1))
                    {
                        lstTypes.Add("Something I can't remember ...");
                        continue;
                    }
                }
                lstTypes.Add(type);
            }

            if (lstTypes.Count > 0)
            {
                storyTypes = lstTypes.ToArray();
            }
            else
            {
                storyTypes = new string[] { };
            }
        }

        //Return the emotions in a story
        public void StoryRetEmotions(string storyText, ref string[] storyEmo)
        {
            // Returns a story's emotions without interference.
            List<string> lstEmos = new List<string>();

            //Search for story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist, as in StoryRetTypes.
            foreach (string emo in myStories[maxIndex].storyEmotion)
            {
                lstEmos.Add(emo);
            }

            if (lstEmos.Count > 0)
            {
                storyEmo = lstEmos.ToArray();
            }
            else
            {
                storyEmo = new string[] { };
            }
        }

        //Return the strength of a story
        public float StoryRetStrength(string storyText)
        {

            //Search for story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });

            // The story must exist; an unknown text makes FindIndex return -1 and the indexer
            // throws.
            return myStories[maxIndex].storyStrength;
        }

        //Check if a specific concept is permenant
        public bool MemPermanent(string memText)
        {
            // Unknown concepts count as not permanent.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // Permanent concepts are skipped by MemMaintenance, so they neither decay nor get
                // hidden.
                return myLTM[maxIndex].permanent;
            }
            else
            {
                return false;
            }
        }

        //Check if a specific story is permenant
        public bool StoryPermanent(string memText)
        {
            // Unknown stories count as not permanent; the text is matched case-insensitively.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                return myStories[maxIndex].permanent;
            }
            else
            {
                return false;
            }
        }

        //Check if a concept is obfuscated
        public bool MemObfuscated(string memText)
        {
            // The concept must exist; there is no -1 guard, unlike CheckObfus.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });

            // Throws for unknown names; CheckObfus returns false instead.
            return myLTM[maxIndex].obfuscated;
        }

        //Records what contexts a memory is associated with
        public void MemContext(string memText, ref string[] memContext, ref float[] memContextStr)
        {
            // Copies a concept's context names and strengths into parallel arrays.
            List<string> lstContext = new List<string>();
            List<float> lstContextStr = new List<float>();

            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // memText must exist. Callers inside this class reach it only after confirming the
            // concept is present.
            foreach (ContextItems cont in myLTM[maxIndex].context)
            {
                lstContext.Add(cont.contextName);
                lstContextStr.Add(cont.contextStrength);
            }
            if (lstContext.Count > 0)
            {
                memContext = lstContext.ToArray();
                memContextStr = lstContextStr.ToArray();
            }
            else
            {
                memContext = new string[] { };
                memContextStr = new float[] { };
            }
        }

        //Weakens memories that have similar contexts
        private void WeakenSimilarContexts(string memText)
        {
            // Recalling memText costs every other concept 1 strength for each context name they
            // share with it, floored at 0.
            string[] retContext = new string[] { };
            float[] retContextStr = new float[] { };

            // Gets the recalled concept's contexts. If it has none, nothing else changes.
            MemContext(memText, ref retContext, ref retContextStr);

            //Reduce other memories with similar contexts
            if (retContext.Length > 0)
            {
                // Other concepts are edited in place while myLTM is enumerated; only strengths
                // change, so the list itself is not modified.
                foreach (LTMConcept contCon in myLTM)
                {
                    // Exact name comparison, so a concept with the same name in different case
                    // would count as "other".
                    if (contCon.conceptName != memText)
                    {
                        foreach (string contWord in retContext)
                        {
                            // CheckContext looks the concept up again by name and compares context
                            // names exactly.
                            if (CheckContext(contCon.conceptName, contWord))
                            {
                                // similarContextLoss is -1, so a concept sharing two contexts with
                                // memText loses 2 per recall.
                                contCon.conceptStrength += similarContextLoss;
                                if (contCon.conceptStrength < 0)
                                    contCon.conceptStrength = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Added, not subtracted, so it must stay negative to weaken.
        /// </summary>
        private float similarContextLoss = -1f;

        //Send it the number of an object being recalled and it will randomly report whether it falls beyond what can be remembered.
        public bool OutputInterference(int objectNumber)
        {
            // Returns true when the item at this 1-based position should be forgotten.
            bool bReturn = true;

            // Noise is normal with mean 0 and deviation 2; only its size is used, so it can only
            // raise the limit.
            float randOutNum = BoxMuller(0, 2);
            var absRandNum = Math.Abs(randOutNum);

            // With the limit at 7 and noise 1.3, positions 1 to 8 are kept (8 < 8.3) and 9 onward
            // are forgotten. Positions below maxMemObjects are always kept.
            if (objectNumber < maxMemObjects + absRandNum)
            {
                bReturn = false;
            }

            // Each call draws new noise, so the cut-off varies from one item to the next within a
            // single listing.
            return bReturn;
        }

        ///-------------------------------------------------------------------
        ///Story stuff
        ///-------------------------------------------------------------------

        public void AddWholeStory(string storyText, float storyStrength, string[] storyConcept, string[] storyType, string[] storyEmo)
        {
            // Story text is the key, compared case-insensitively. An existing story is reinforced
            // and extended; a new one is created.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // On a repeat, the given strength is ignored and the story gains a fixed 5, with no
            // clamp.
            if (maxIndex != -1)
            {
                // No upper clamp here, unlike StrengthenStory.
                myStories[maxIndex].storyStrength += 5f;

                // Only concepts not already on the story, compared case-insensitively, are added.
                // Each goes through AddStoryConcept, which also creates or strengthens the concept
                // in memory.
                foreach (string sC in storyConcept)
                {
                    var maxIndex1 = myStories[maxIndex].storyConcept.FindIndex(delegate (string nLTM) { return nLTM.Equals(sC, StringComparison.OrdinalIgnoreCase); });
                    // Using the stored text rather than the argument keeps the helper lookups
                    // working when case differs.
                    if (maxIndex1 == -1)
                    {
                        AddStoryConcept(myStories[maxIndex].storyText, sC);
                    }
                }
                foreach (string sT in storyType)
                {
                    var maxIndex1 = myStories[maxIndex].storyType.FindIndex(delegate (string nLTM) { return nLTM.Equals(sT, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndex1 == -1)
                    {
                        AddStoryType(myStories[maxIndex].storyText, sT);
                    }
                }
                foreach (string sE in storyEmo)
                {
                    var maxIndex1 = myStories[maxIndex].storyEmotion.FindIndex(delegate (string nLTM) { return nLTM.Equals(sE, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndex1 == -1)
                    {
                        AddStoryEmotion(myStories[maxIndex].storyText, sE);
                    }
                }
            }
            else
            {
                // New stories are appended. Repeated entries in the input arrays are added twice,
                // since this branch does no duplicate check.
                myStories.Add(new LTMStories { storyText = storyText, storyStrength = storyStrength });

                // Each concept also creates a memory at 50 or strengthens an existing one by 5, so
                // adding a story changes concept strengths.
                foreach (string sC in storyConcept)
                {
                    AddStoryConcept(storyText, sC);
                }
                foreach (string sT in storyType)
                {
                    AddStoryType(storyText, sT);
                }
                foreach (string sE in storyEmo)
                {
                    AddStoryEmotion(storyText, sE);
                }
            }
        }

        //Functions for adding to a story
        public void AddStoryConcept(string storyText, string storyConcept)
        {
            //Add to story
            var maxIndexStory = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist. The concept is appended with no duplicate check.
            myStories[maxIndexStory].storyConcept.Add(storyConcept);

            //Check if it's in memory - strengthen or add a new memory concept
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(storyConcept, StringComparison.OrdinalIgnoreCase); });
            // The concept is looked up in long-term memory case-insensitively.
            if (maxIndex == -1)
            {
                // Unknown concepts start at 50 with no links and the emotion tie "none".
                AddNewSimpleMemory(storyConcept, 50, "none");
            }
            else
            {
                // Known concepts gain 5, clamped to 100.
                StrengthenMemory(storyConcept, 5);
            }
        }

        /// <summary>
        /// Removes a concept from a story and weakens that concept by 5 if it is stored.
        /// </summary>
        public void DelStoryConcept(string storyText, string storyConcept)
        {
            var maxIndexStory = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // List.Remove matches exact case and removes only the first occurrence.
            myStories[maxIndexStory].storyConcept.Remove(storyConcept);

            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(storyConcept, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex == -1)
            { }
            else
            {
                // The weakening goes through StrengthenMemory with a negative amount, so it is
                // floored at 0.
                StrengthenMemory(storyConcept, -5);
            }
        }

        /// <summary>
        /// Adds a type to a story and registers it in the shared type list if it is not there in
        /// any case.
        /// </summary>
        public void AddStoryType(string storyText, string storyType)
        {
            //Add type to story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist; types may repeat on a story.
            myStories[maxIndex].storyType.Add(storyType);

            //Add type to list of types
            var maxIndex1 = listStoryTypes.FindIndex(delegate (string nLTM) { return nLTM.Equals(storyType, StringComparison.OrdinalIgnoreCase); });
            // Case-insensitive check, so "Happy" is not added when "happy" is listed.
            if (maxIndex1 == -1)
            {
                listStoryTypes.Add(storyType);
            }
        }

        /// <summary>
        /// Removes the first exact-case match from one story; the shared type list is left alone.
        /// </summary>
        public void DelStoryType(string storyText, string storyType)
        {
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist.
            myStories[maxIndex].storyType.Remove(storyType);
        }

        /// <summary>
        /// Removes a type name from the shared list only; stories keep their own copies.
        /// </summary>
        public void DelTypeActual(string storyType)
        {
            var maxIndex = listStoryTypes.FindIndex(delegate (string nLTM) { return nLTM.Equals(storyType, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // Remove compares exactly, while the check above ignores case.
                listStoryTypes.Remove(storyType);
            }
        }

        /// <summary>
        /// Empties the shared type list in memory; SaveListTypesEmos would then write no storyType
        /// elements.
        /// </summary>
        public void DelTypeAll()
        {
            listStoryTypes.Clear();
        }

        /// <summary>
        /// Adds an emotion to a story and registers it in the shared emotion list if it is not
        /// there in any case.
        /// </summary>
        public void AddStoryEmotion(string storyText, string storyEmo)
        {
            //Add emotion to story
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            myStories[maxIndex].storyEmotion.Add(storyEmo);

            //Add emotion to list of emotions
            var maxIndex1 = listEmoTypes.FindIndex(delegate (string nLTM) { return nLTM.Equals(storyEmo, StringComparison.OrdinalIgnoreCase); });
            // Same case-insensitive registration as AddStoryType.
            if (maxIndex1 == -1)
            {
                listEmoTypes.Add(storyEmo);
            }
        }

        /// <summary>
        /// Removes the first exact-case match from one story's emotions.
        /// </summary>
        public void DelStoryEmotion(string storyText, string storyEmo)
        {
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            // The story must exist.
            myStories[maxIndex].storyEmotion.Remove(storyEmo);
        }

        /// <summary>
        /// Returns a new array, so changes by the caller do not touch the shared list.
        /// </summary>
        public void GetTypeList(ref string[] typeList)
        {
            // ToArray copies the list at this moment.
            typeList = listStoryTypes.ToArray();
        }

        public void GetEmoList(ref string[] emoList)
        {
            emoList = listEmoTypes.ToArray();
        }

        //Making specific memories permanent/non-permenant
        //Toggle permanence for specific concepts, TRUE is Permanent FALSE is non-permanent
        public void PermaToggle(string memText, bool changePerma)
        {
            // The concept must exist; an unknown name throws on index -1.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            // True exempts the concept from MemMaintenance's decay and hiding.
            myLTM[maxIndex].permanent = changePerma;
        }

        //Toggle permanence for specific stories, TRUE is Permanent FALSE is non-permanent
        public void PermaToggleStories(string storyText, bool changePerma)
        {
            // The story must exist; permanent stories are skipped by MemMaintenance.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            myStories[maxIndex].permanent = changePerma;
        }

        //Toggle obfuscated for selected concept
        public void ObfusToggle(string memText, bool changeObfus)
        {
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            myLTM[maxIndex].obfuscated = changeObfus;
        }

        //Toggle obfuscated for selected story
        public void ObfusToggleStory(string storyText, bool changeObfus)
        {
            // The story must exist; hiding takes it out of the story listings that check the flag.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(storyText, StringComparison.OrdinalIgnoreCase); });
            myStories[maxIndex].obfuscated = changeObfus;
        }

        //Delete context
        public void DeleteMemContext(string memText, string memContextName)
        {
            // Missing concepts or contexts are ignored; only the first case-insensitive context
            // match is removed.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                var maxIndex1 = myLTM[maxIndex].context.FindIndex(delegate (ContextItems nLTM) { return nLTM.contextName.Equals(memContextName, StringComparison.OrdinalIgnoreCase); });
                if (maxIndex1 != -1)
                {
                    // The shared context list keeps the name.
                    myLTM[maxIndex].context.RemoveAt(maxIndex1);
                }
            }
        }

        //Add context
        public void AddMemContext(string memText, string memContextName, float memContextStr = 50f)
        {
            // Adds a context at the given strength, or raises an existing one by 5 within 0 to
            // 100.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // Context names are matched case-insensitively here, while CheckContext compares
                // them exactly.
                var maxIndex1 = myLTM[maxIndex].context.FindIndex(delegate (ContextItems nLTM) { return nLTM.contextName.Equals(memContextName, StringComparison.OrdinalIgnoreCase); });
                if (maxIndex1 == -1)
                {
                    // A new context takes memContextStr as given, with no clamp.
                    myLTM[maxIndex].context.Add(new ContextItems { contextName = memContextName, contextStrength = memContextStr });
                }
                else
                {
                    // A repeat raises the context by 5; for example, 98 becomes 100 after the
                    // clamp.
                    myLTM[maxIndex].context[maxIndex1].contextStrength += 5f;
                    if (myLTM[maxIndex].context[maxIndex1].contextStrength > 100)
                    {
                        myLTM[maxIndex].context[maxIndex1].contextStrength = 100;
                    }
                    if (myLTM[maxIndex].context[maxIndex1].contextStrength < 0)
                    {
                        myLTM[maxIndex].context[maxIndex1].contextStrength = 0;
                    }
                }
            }
            // The name is registered in the shared list even when memText is unknown.
            AddNewContext(memContextName);
        }

        /// <summary>
        /// Returns a copy of the shared context list.
        /// </summary>
        public void GetContextList(ref string[] contextList)
        {
            contextList = listContext.ToArray();
        }

        //Check Obfuscation on selected concept
        public bool CheckObfus(string memText)
        {
            // Unknown concepts report false, so they cannot be told apart from visible ones.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1 && myLTM[maxIndex].obfuscated)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Check Obfuscation on selected story
        public bool CheckObfusStory(string memText)
        {
            // Unknown stories report false.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1 && myStories[maxIndex].obfuscated)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Checks a context against a specific memory's context
        public bool CheckContext(string memText, string contextToCheck)
        {
            // True only if the concept exists and holds a context with exactly this name.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            if (maxIndex != -1)
            {
                // Case-sensitive comparison; WeakenSimilarContexts relies on this test.
                if (myLTM[maxIndex].context.Any(f => f.contextName == contextToCheck))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        //Tries al obfuscated memories with current context and returns string of answer (no interference applied)
        //Creates "nothing remembered" string if nothing remembered - for final answer only.
        public string TryObfuscatedMem(string thisContext)
        {
            // Gathers hidden concepts tied to thisContext by context name or emotion tie, picks
            // the strongest by context strength, and rolls to reveal it.
            bool retText = false;

            List<LTMConcept> mLTMs = new List<LTMConcept>();

            List<LTMConcept> myO = new List<LTMConcept>();

            // Only hidden concepts are candidates.
            myO = myLTM.FindAll(nLTM => nLTM.obfuscated.Equals(true));

            // A concept that matches both by context and by emotion tie is listed twice.
            foreach (LTMConcept oLTM in myO)
            {
                foreach (ContextItems cI in oLTM.context)
                {
                    // Exact case-sensitive comparison for gathering candidates.
                    if (cI.contextName == thisContext)
                    {
                        mLTMs.Add(oLTM);
                        break;
                    }
                }
                // Matching the emotion tie lets an emotion act as the recall cue.
                if (oLTM.emoTie == thisContext)
                {
                    mLTMs.Add(oLTM);
                }
            }

            // No candidates gives the fixed "nothing remembered" answer, which callers compare
            // against.
            if (mLTMs.Count == 0)
            {
                return "nothing remembered";
            }

            //Now we know how many obfuscated items match the context
            //Find the closest context for each of them

            int strongestStrengthItem = 0;
            int strongestStrengthContextIndex = 0;
            float strongestContext = 0;

            // Picks the candidate whose thisContext entry is strongest. On a tie a coin flip
            // decides, so later equal candidates win half the time.
            for (int mL = 0; mL < mLTMs.Count; mL++)
            {
                // Here the context is found case-insensitively.
                int maxIndexContr = mLTMs[mL].context.FindIndex(delegate (ContextItems nLTM) { return nLTM.contextName.Equals(thisContext, StringComparison.OrdinalIgnoreCase); });
                if (mLTMs[mL].context[maxIndexContr].contextStrength > strongestContext)
                {
                    strongestStrengthItem = mL;
                    strongestStrengthContextIndex = maxIndexContr;
                    strongestContext = mLTMs[mL].context[maxIndexContr].contextStrength;
                }
                else if (mLTMs[mL].context[maxIndexContr].contextStrength == strongestContext)
                {
                    // Coin flip on a tie; with three equal candidates the last has a 1 in 2
                    // chance, the middle 1 in 4, and the first 1 in 4.
                    if (rand.Next(2) == 0) //if not then continue
                    {
                        strongestStrengthItem = mL;
                        strongestStrengthContextIndex = maxIndexContr;
                        strongestContext = mLTMs[mL].context[maxIndexContr].contextStrength;
                    }
                }
            }

            // The chosen context strength, scaled to 0 to 1.
            float fakeRandom = 0;
            fakeRandom += (mLTMs[strongestStrengthItem].context[strongestStrengthContextIndex].contextStrength) / 100;

            // rand.Next(100) gives 0 to 99, so the reveal chance is the concept strength plus the
            // context strength, as a percentage capped at 100. For example, 30 + 40 gives a
            // threshold of 69, so 70 of 100 draws succeed.
            if (rand.Next(100) <= (mLTMs[strongestStrengthItem].conceptStrength + (100 * fakeRandom) - 1))
            {
                // On success the concept is revealed and gains 30, clamped to 100.
                ObfusToggle(mLTMs[strongestStrengthItem].conceptName, false);
                StrengthenMemory(mLTMs[strongestStrengthItem].conceptName, 30);
                // Every other candidate loses 5, floored at 0, so competing cues fade.
                for (int mL = 0; mL < mLTMs.Count; mL++)
                {
                    if (mL != strongestStrengthItem)
                    {
                        StrengthenMemory(mLTMs[mL].conceptName, -5);
                    }
                }

                retText = true;
            }

            if (retText)
            {
                // Returns the revealed concept's name; a failed roll returns "nothing remembered"
                // below.
                return mLTMs[strongestStrengthItem].conceptName;
            }
            else
            {
                // The candidates stay hidden after a failed roll.
                return "nothing remembered";
            }
        }

        //Checks if any obfuscated story is remembered using the current context
        public string TryObfuscatedStory(string thisContext)
        {
            // Same scheme as the concept version, but for hidden stories, matched by concept or
            // emotion and ranked by story strength.
            bool retText = false;

            List<LTMStories> mLTMs = new List<LTMStories>();

            List<LTMStories> myCh = new List<LTMStories>();

            // Only hidden stories are candidates.
            myCh = myStories.FindAll(nLTM => nLTM.obfuscated.Equals(true));

            foreach (LTMStories oLTM in myCh)
            {
                // Exact case-sensitive comparison; a story that matches both a concept and an
                // emotion is listed twice.
                foreach (string sC in oLTM.storyConcept)
                {
                    if (sC == thisContext)
                    {
                        mLTMs.Add(oLTM);
                        break;
                    }
                }
                // The emotion pass runs separately, so one story can be gathered twice.
                foreach (string sE in oLTM.storyEmotion)
                {
                    if (sE == thisContext)
                    {
                        mLTMs.Add(oLTM);
                        break;
                    }
                }
            }

            // No candidates gives "nothing remembered".
            if (mLTMs.Count == 0)
            {
                return "nothing remembered";
            }

            int strongestStrengthItem = 0;
            float strongestStrength = 0;

            for (int mL = 0; mL < mLTMs.Count; mL++)
            {
                if (mLTMs[mL].storyStrength > strongestStrength)
                {
                    strongestStrengthItem = mL;
                    strongestStrength = mLTMs[mL].storyStrength;
                }
                else if (mLTMs[mL].storyStrength == strongestStrength)
                {
                    if (rand.Next(2) == 0) //if not then continue
                    {
                        strongestStrengthItem = mL;
                        strongestStrength = mLTMs[mL].storyStrength;
                    }
                }
            }

            float fakeRandom = 0;
            // The story's own strength is used twice, as a base and as the bonus.
            fakeRandom += (mLTMs[strongestStrengthItem].storyStrength) / 100;

            // The threshold is twice the strength minus 1. For example, strength 30 gives 59, so
            // 60 of 100 draws succeed; strength 50 or more always succeeds.
            if (rand.Next(100) <= (mLTMs[strongestStrengthItem].storyStrength + (100 * fakeRandom) - 1))
            {
                // On success the story is revealed and gains 30, clamped to 100. Other candidates
                // are not weakened, unlike concepts.
                ObfusToggleStory(mLTMs[strongestStrengthItem].storyText, false);
                StrengthenStory(mLTMs[strongestStrengthItem].storyText, 30);

                retText = true;
            }

            if (retText)
            {
                return mLTMs[strongestStrengthItem].storyText;
            }
            else
            {
                return "nothing remembered";
            }
        }

        //Changes a concept's strength, clamped between 0 and 100
        private void StrengthenMemory(string memText, int memAddStr)
        {
            // The concept must exist. The amount is an int, so callers pass whole steps such as 5,
            // -5 or 30.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            myLTM[maxIndex].conceptStrength += memAddStr;
            // The result is clamped to the range 0 to 100.
            if(myLTM[maxIndex].conceptStrength > 100)
            {
                myLTM[maxIndex].conceptStrength = 100;
            }
            else if(myLTM[maxIndex].conceptStrength < 0)
            {
                myLTM[maxIndex].conceptStrength = 0;
            }
        }
        //Changes a story's strength, clamped between 0 and 100
        private void StrengthenStory(string memText, float memAddStr)
        {
            // The story must exist; it is clamped to 0 to 100 like StrengthenMemory.
            var maxIndex = myStories.FindIndex(delegate (LTMStories nLTM) { return nLTM.storyText.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            myStories[maxIndex].storyStrength += memAddStr;
            if (myStories[maxIndex].storyStrength > 100)
            {
                myStories[maxIndex].storyStrength = 100;
            }
            else if (myStories[maxIndex].storyStrength < 0)
            {
                myStories[maxIndex].storyStrength = 0;
            }
        }

        //Tries al obfuscated memories with current context and returns string of answer (no interference applied)
        //Creates "nothing remembered" string if nothing remembered - for final answer only.
        public string TryObfuscatedMem(string[] thisContext)
        {
            // Multi-cue version: a hidden concept qualifies if any cue matches one of its context
            // names or its emotion tie. It is ranked by the sum of its matching context strengths.
            bool retText = false;

            List<LTMConcept> mLTMs = new List<LTMConcept>();

            List<LTMConcept> myO = new List<LTMConcept>();

            // Lets the inner loop stop the outer loop over contexts once one cue matches, so each
            // concept is added once from contexts.
            bool broken = false;

            // Only hidden concepts are candidates.
            myO = myLTM.FindAll(nLTM => nLTM.obfuscated.Equals(true));

            foreach (LTMConcept oLTM in myO)
            {
                // Exact case-sensitive comparison against every cue.
                foreach (ContextItems cI in oLTM.context)
                {
                    foreach (string item in thisContext)
                    {
                        if (cI.contextName == item)
                        {
                            mLTMs.Add(oLTM);
                            broken = true;
                            break;
                        }
                    }
                    if (broken)
                    {
                        broken = false;
                        break;
                    }
                }
                // The emotion-tie check runs separately and can add the same concept a second
                // time.
                foreach (string item in thisContext)
                {
                    if (oLTM.emoTie == item)
                    {
                        mLTMs.Add(oLTM);
                        break;
                    }
                }
            }

            // No candidates gives "nothing remembered".
            if (mLTMs.Count == 0)
            {
                return "nothing remembered";
            }

            //Now we know how many obfuscated items match the context
            //Find the closest context for each of them

            float totalStrength = 0;
            float strongestAverageStrength = 0;
            int strongestAverageItem = -1;
            //Average Strengths
            int avStrengthItem = 0;
            List<int> avStrengthContextIndex = new List<int>();
            List<int> tmContIndx = new List<int>();
            List<int> ignoreIndex = new List<int>();

            // Each candidate scores the total strength of its contexts named by the cues. For
            // example, cues [kitchen, night] with strengths 40 and 25 score 65.
            for (int mL = 0; mL < mLTMs.Count; mL++)
            {
                foreach (string oneContext in thisContext)
                {
                    // Here contexts are found case-insensitively, while gathering used exact
                    // comparison.
                    var maxIndexContr = mLTMs[mL].context.FindIndex(delegate (ContextItems nLTM) { return nLTM.contextName.Equals(oneContext, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndexContr != -1)
                    {
                        // A candidate gathered only by its emotion tie scores 0 unless it also
                        // holds a cue context.
                        totalStrength += mLTMs[mL].context[maxIndexContr].contextStrength;
                        ignoreIndex.Add(maxIndexContr);
                    }
                }

                // The highest total wins, and ties are settled by a coin flip.
                if (totalStrength > strongestAverageStrength)
                {
                    strongestAverageStrength = totalStrength;
                    strongestAverageItem = mL;
                    tmContIndx = ignoreIndex;
                }
                else if (totalStrength == strongestAverageStrength)
                {
                    if (rand.Next(2) == 0) //if not then continue
                    {
                        strongestAverageStrength = totalStrength;
                        strongestAverageItem = mL;
                        tmContIndx = ignoreIndex;
                    }
                }

                // The total is reset for the next candidate.
                totalStrength = 0;
                ignoreIndex.Clear();
            }

            for (int i = 0; i < tmContIndx.Count; i++)
            {
                avStrengthContextIndex.Add(tmContIndx[i]);
            }

            float fakeRandom = 0;
            for (int i = 0; i < avStrengthContextIndex.Count; i++)
            {
                fakeRandom += (mLTMs[strongestAverageItem].context[avStrengthContextIndex[i]].contextStrength) / (100 * (i+1));
            }

            if (rand.Next(100) <= (mLTMs[strongestAverageItem].conceptStrength + (100 * fakeRandom) - 1))
            {
                // On success the winner is revealed and gains 30, and every other candidate loses
                // 5.
                ObfusToggle(mLTMs[strongestAverageItem].conceptName, false);
                StrengthenMemory(mLTMs[strongestAverageItem].conceptName, 30);
                for (int mL = 0; mL < mLTMs.Count; mL++)
                {
                    if (mL != strongestAverageItem)
                    {
                        StrengthenMemory(mLTMs[mL].conceptName, -5);
                    }
                }

                retText = true;
            }

            if (retText)
            {
                return mLTMs[strongestAverageItem].conceptName;
            }
            else
            {
                return "nothing remembered";
            }
        }

        //Checks if any obfuscated story is remembered using the current context
        public string TryObfuscatedStory(string[] thisContext)
        {
            // Multi-cue story version: a hidden story qualifies if any cue is one of its concepts
            // or emotions.
            bool retText = false;

            List<LTMStories> mLTMs = new List<LTMStories>();

            List<LTMStories> myO = new List<LTMStories>();

            bool broken = false;

            // Only hidden stories are candidates.
            myO = myStories.FindAll(nLTM => nLTM.obfuscated.Equals(true));

            foreach (LTMStories oLTM in myO)
            {
                // Each story is added at most once from its concepts; the broken flag ends both
                // loops on the first hit.
                foreach (string oneConcept in oLTM.storyConcept)
                {
                    foreach (string item in thisContext)
                    {
                        if (oneConcept == item)
                        {
                            mLTMs.Add(oLTM);
                            broken = true;
                            break;
                        }
                    }
                    if (broken)
                    {
                        broken = false;
                        break;
                    }
                }

                // The emotion pass can add the same story again.
                foreach (string oneEmo in oLTM.storyEmotion)
                {
                    foreach (string item in thisContext)
                    {
                        if (oneEmo == item)
                        {
                            mLTMs.Add(oLTM);
                            broken = true;
                            break;
                        }
                    }
                    if (broken)
                    {
                        broken = false;
                        break;
                    }
                }
            }

            // No candidates gives "nothing remembered".
            if (mLTMs.Count == 0)
            {
                return "nothing remembered";
            }

            //Find the closest info for each of them

            float totalStrength = 0;
            float strongestAverageStrength = 0;
            int strongestAverageItem = -1;
            //Average Strengths
            int avStrengthItem = 0;
            List<int> avStrengthContextIndex = new List<int>();
            List<int> tmContIndx = new List<int>();
            List<int> ignoreIndex = new List<int>();

            // A story scores its own strength once for each cue found among its concepts and again
            // for each found among its emotions. For example, strength 40 with one cue in both
            // gives 80.
            for (int mL = 0; mL < mLTMs.Count; mL++)
            {
                foreach (string oneContext in thisContext)
                {
                    // Matching is case-insensitive here, unlike the exact comparison used for
                    // gathering.
                    var maxIndexContr = mLTMs[mL].storyConcept.FindIndex(delegate (string nLTM) { return nLTM.Equals(oneContext, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndexContr != -1)
                    {
                        // The strength is added once per matching cue, so more matching cues raise
                        // the score in steps of the story strength.
                        totalStrength += mLTMs[mL].storyStrength;
                        ignoreIndex.Add(maxIndexContr);
                    }
                    // A cue that is both a concept and an emotion of the story counts twice.
                    var maxIndexEmo = mLTMs[mL].storyEmotion.FindIndex(delegate (string nLTM) { return nLTM.Equals(oneContext, StringComparison.OrdinalIgnoreCase); });
                    if (maxIndexEmo != -1)
                    {
                        totalStrength += mLTMs[mL].storyStrength;
                        ignoreIndex.Add(maxIndexEmo);
                    }
                }

                // The highest score wins, and ties are settled by a coin flip.
                if (totalStrength > strongestAverageStrength)
                {
                    strongestAverageStrength = totalStrength;
                    strongestAverageItem = mL;
                    tmContIndx = ignoreIndex;
                }
                else if (totalStrength == strongestAverageStrength)
                {
                    if (rand.Next(2) == 0) //if not then continue
                    {
                        strongestAverageStrength = totalStrength;
                        strongestAverageItem = mL;
                        tmContIndx = ignoreIndex;
                    }
                }

                totalStrength = 0;
                ignoreIndex.Clear();
            }

            for (int i = 0; i < tmContIndx.Count; i++)
            {
                avStrengthContextIndex.Add(tmContIndx[i]);
            }

            float fakeRandom = 0;
            for (int i = 0; i < avStrengthContextIndex.Count; i++)
            {
                fakeRandom += (mLTMs[strongestAverageItem].storyStrength) / (100 * (i + 1));
            }

            if (rand.Next(100) <= (mLTMs[strongestAverageItem].storyStrength + (100 * fakeRandom) - 1))
            {
                // On success the story is revealed and gains 30; other candidates are left
                // unchanged.
                ObfusToggleStory(mLTMs[strongestAverageItem].storyText, false);
                StrengthenStory(mLTMs[strongestAverageItem].storyText, 30);

                retText = true;
            }

            if (retText)
            {
                return mLTMs[strongestAverageItem].storyText;
            }
            else
            {
                return "nothing remembered";
            }
        }

        /// <summary>
        /// Advances simulated time by dayTime days and runs one decay pass for each full
        /// maintenance period now covered.
        /// </summary>
        public void MemMaintenance(int dayTime)
        {
            //Find out how much time has passed since maintenance
            TimeSpan loopTime = TimeSpan.FromDays(dayTime);
            // The days are added to the running total, which SaveLTM persists.
            TimeSpan addedTime = timeBetMaint.Add(loopTime);
            timeBetMaint = addedTime;

            //Find how many times it has passed the critical maintenance time
            double totalTime = timeBetMaint.TotalDays;
            double critTime = timeCritMaint.TotalDays;

            // Whole periods only. For example, with 365-day periods, 100 carried days plus 700 new
            // gives 800, so 2 passes run and 70 days remain afterwards.
            double maintLoopCount = Math.Truncate(totalTime / critTime);

            // With less than one period accumulated, only the counter changes.
            if (maintLoopCount >= 1)
            {
                for (int i = 0; i < maintLoopCount; i++)
                {
                    // Iterates a copy because distortion calls ChangePropertyInMem, which can
                    // append concepts to myLTM through NCheckConceptMatch.
                    foreach (LTMConcept thisMem in myLTM.ToList())
                    {
                        //Obfuscate some of them
                        if (thisMem.obfuscated == false && thisMem.permanent == false)
                        {
                            // Only concepts with no emotion tie lose loseOverTime per pass, with
                            // no floor at 0.
                            if (thisMem.emoTie == "none")
                            {
                                thisMem.conceptStrength -= loseOverTime;
                            }

                            // A concept under 50 is affected when its strength is at or below the
                            // size of a normal draw with deviation 15. For example, strength 15 is
                            // hit about a third of the time, when the draw reaches one deviation.
                            if (thisMem.conceptStrength < 50 && thisMem.conceptStrength <= Math.Abs(BoxMuller(0, 15)))
                            {
                                // DeleteDistort returns true mostly for stronger concepts, and
                                // those get distorted. A false result hides the concept instead.
                                if (DeleteDistort(thisMem.conceptStrength))
                                {
                                    //Find property with lowest strength on a concept

                                    if (thisMem.relConcepts.Count > 0)
                                    {
                                        //Quick setup for loop
                                        int curHighRel = -1;
                                        // Sentinels above the 0 to 100 range, so any real strength
                                        // replaces them.
                                        float curHighRelStr = 101;
                                        int curHighProp = -1;
                                        float curHighPropStr = 101;

                                        //Find inner property with lowest strength
                                        for (int rCons = 0; rCons < thisMem.relConcepts.Count; rCons++)
                                        {
                                            // Picks the weakest relation that has properties; with
                                            // <=, ties go to the later entry.
                                            if (thisMem.relConcepts[rCons].relConProperties.Count > 0 && thisMem.relConcepts[rCons].relConStrength <= curHighRelStr)
                                            {
                                                curHighRelStr = thisMem.relConcepts[rCons].relConStrength;
                                                curHighRel = rCons;
                                            }
                                        }

                                        // No relation has properties, so nothing can be distorted
                                        // and the concept is hidden.
                                        if (curHighRel == -1)
                                        {
                                            delString.Add(thisMem.conceptName);
                                            //Nothing to distort
                                        }
                                        else
                                        {
                                            //Once relatedconcept is found, do second subset - outer
                                            for (int rProps = 0; rProps < thisMem.relConcepts[curHighRel].relConProperties.Count; rProps++)
                                            {
                                                // Within that relation, the weakest property is
                                                // chosen, with ties going to the later one.
                                                if (thisMem.relConcepts[curHighRel].relConProperties[rProps].propStrength <= curHighPropStr)
                                                {
                                                    curHighPropStr = thisMem.relConcepts[curHighRel].relConProperties[rProps].propStrength;
                                                    curHighProp = rProps;
                                                }
                                            }

                                            //Pick one at random to change to something else in same category
                                            MemRetInAnyCat(thisMem.relConcepts[curHighRel].relConProperties[curHighProp].propName, ref maintProp, ref maintPropStr);
                                            // Distortion needs the property value to have a
                                            // category. If not, nothing changes and the concept
                                            // stays visible this pass.
                                            if(maintProp.Length > 0)
                                            {
                                                // The category's members are the candidate
                                                // replacements, read into the maint buffers.
                                                MemRetWhatInUr(maintProp[0], ref maintCatProp, ref maintCatStr);
                                                // A uniform random member is chosen, and it may be
                                                // the current value.
                                                int whichUr = rand.Next(maintCatProp.Length);
                                                List<Properties> newProps = new List<Properties>();
                                                // The replacement takes the member link's strength
                                                // plus 10, so a member linked at 50 becomes a
                                                // property of strength 60.
                                                newProps.Add(new Properties { propName = maintCatProp[whichUr], propStrength = maintCatStr[whichUr] + 10 });
                                                // Swaps the old property for the new one under the
                                                // same relation, adding the value as a concept if
                                                // needed.
                                                ChangePropertyInMem(thisMem.conceptName, thisMem.relConcepts[curHighRel].relatedConcept, thisMem.relConcepts[curHighRel].relConProperties[curHighProp].propName, newProps);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // A concept with no relations at all cannot be distorted,
                                        // so it is hidden.
                                        delString.Add(thisMem.conceptName);
                                        //Nothing to distort
                                    }
                                }
                                else
                                {
                                    // A false DeleteDistort result hides the concept outright.
                                    delString.Add(thisMem.conceptName);
                                    //Nothing to distort
                                }
                            }
                            
                        }
                    }
                    // Concepts are hidden after the loop, so every concept is tested this pass on
                    // its state before any hiding.
                    if (delString.Count > 0)
                    {
                        foreach (string str in delString)
                        {
                            ObfusToggle(str, true);
                        }
                        delString.Clear();
                    }

                    // Stories are handled after concepts are hidden, so a story citing a concept
                    // hidden in this same pass is caught below.
                    foreach (LTMStories thisStory in myStories)
                    {
                        //Obfuscate some of them
                        if (thisStory.obfuscated == false && thisStory.permanent == false)
                        {
                            // Only stories with no emotions decay, mirroring the emotion-tie rule
                            // for concepts.
                            if (thisStory.storyEmotion.Count == 0)
                            {
                                thisStory.storyStrength -= loseOverTime;
                            }

                            bool breakFlag = false;

                            // A story is hidden when any of its concepts is unknown or hidden,
                            // checked through MemRetDoIKnow with no weakening of others.
                            if (thisStory.storyConcept.Count > 0)
                            {
                                for (int s = 0; s < thisStory.storyConcept.Count; s++)
                                {
                                    // changeOthers is false so this check does not weaken concepts
                                    // with shared contexts.
                                    bool doIKnowA = MemRetDoIKnow(thisStory.storyConcept[s], false);
                                    if (!doIKnowA)
                                    {
                                        delString.Add(thisStory.storyText);
                                        breakFlag = true;
                                        //Obfuscate if any of the concepts isn't known.
                                        break;
                                    }
                                }
                            }
                            // Otherwise weak stories face the same half-normal roll as concepts,
                            // and a story is not listed twice.
                            if (thisStory.storyStrength < 50 && !breakFlag && thisStory.storyStrength <= Math.Abs(BoxMuller(0, 15)))
                            {
                                //Obfuscate
                                delString.Add(thisStory.storyText);
                            }
                        }
                    }

                    // The stories collected in this pass are hidden and the list is cleared for
                    // the next pass.
                    if (delString.Count > 0)
                    {
                        foreach (string str in delString)
                        {
                            ObfusToggleStory(str, true);
                        }
                        delString.Clear();
                    }

                    // One period is taken off per pass, so the counter ends as the remainder.
                    TimeSpan daysRemovedTime = timeBetMaint.Subtract(timeCritMaint);
                    timeBetMaint = daysRemovedTime;
                }
            }
        }

        //Time based stuff
        public void ChangeCritTime(int dayTime)
        {
            // Sets the period to a whole number of days. Zero would make the pass count in
            // MemMaintenance divide by zero.
            timeCritMaint = new TimeSpan(dayTime, 0, 0, 0);
        }
        /// <summary>
        /// Returns the period in whole days.
        /// </summary>
        public int GetCritTime()
        {
            // TotalDays is a double; converting rounds to the nearest int, which matters only if
            // the period is not whole days.
            return Convert.ToInt32(timeCritMaint.TotalDays);
        }

        /// <summary>
        /// The amount each unanchored concept or story loses per pass. Negative values would raise
        /// them.
        /// </summary>
        public void ChangeLossOverTime(float loss)
        {
            loseOverTime = loss;
        }
        /// <summary>
        /// Returns the current per-pass loss.
        /// </summary>
        public float GetLossOverTime()
        {
            return loseOverTime;
        }

        //Box-Muller normal distribution
        private float BoxMuller(int mean, int stdDev)
        {
            // Two uniform draws in [0, 1) from the shared Random.
            double u1 = rand.NextDouble();
            double u2 = rand.NextDouble(); // these are uniform(0,1) random doubles, U1 AND U2
            // Box-Muller turns the two uniform draws into one standard normal value.
            double randStdNormal = Math.Sqrt(-2.0 * Math.Log(u1)) *
                         Math.Sin(2.0 * Math.PI * u2); //random normal(0,1), Z0
            // Scaled to the requested mean and deviation; callers take the absolute value to get a
            // half-normal spread.
            double randNormal = mean + stdDev * randStdNormal; //random normal(mean,stdDev^2), X

            return (float)randNormal;
        }

        //Works out whether a memory gets distorted rather than obfuscated during maintenance
        private bool DeleteDistort(float memStrength)
        {
            // Decides distortion (true) or hiding (false) for a weak concept picked in
            // maintenance.
            bool returnVal = true;

            // A uniform integer from 0 to 99.
            float rand1to100 = rand.Next(0, 100);

            // Chance of true by strength: 40 or more gives 90 in 100, 30 to 39 gives 80, 20 to 29
            // gives 60, 10 to 19 gives 40, and below 10 gives 20. Stronger memories are more often
            // distorted than hidden.
            if (memStrength >= 40)
            {
                if (rand1to100 > 89)
                {
                    returnVal = false;
                }
            }
            else if (memStrength >= 30)
            {
                if (rand1to100 > 79)
                {
                    returnVal = false;
                }
            }
            else if (memStrength >= 20)
            {
                if (rand1to100 > 59)
                {
                    returnVal = false;
                }
            }
            else if (memStrength >= 10)
            {
                if (rand1to100 > 39)
                {
                    returnVal = false;
                }
            }
            else
            {
                if (rand1to100 > 19)
                {
                    returnVal = false;
                }
            }

            return returnVal;
        }

        ///-------------------------------------------------------------------
        /// DEBUG STUFF
        ///
        /// -------------------------------------------------------------------

        //Displays all memories in debug
        public void ViewLTM() //Printing all information
        {
            foreach (LTMConcept thisLTMem in myLTM)
            {
                for (int i = 0; i < thisLTMem.relConcepts.Count; i++)
                {
                    if (thisLTMem.relConcepts[i].relConProperties.Count > 0)
                    {
                        foreach (Properties thisProp in thisLTMem.relConcepts[i].relConProperties)
                        {

                        }
                    }
                    else
                    {

                    }
                }
            }
        }

        //Displays memory regarding one concept in debug
        public void ViewLTM(string memText)
        {
            // memText must exist; StrengthenExisting calls this at its end, so an unknown name
            // throws here.
            var maxIndex = myLTM.FindIndex(delegate (LTMConcept nLTM) { return nLTM.conceptName.Equals(memText, StringComparison.OrdinalIgnoreCase); });
            LTMConcept thisLTMem = myLTM[maxIndex];
            for (int i = 0; i < thisLTMem.relConcepts.Count; i++)
            {
                if (thisLTMem.relConcepts[i].relConProperties.Count > 0)
                {
                    foreach (Properties thisProp in thisLTMem.relConcepts[i].relConProperties)
                    {
                    }
                }
                else
                {
                }
            }
        }

        //Displays all stories in debug
        public void ViewStories()
        {
            foreach (LTMStories thisStory in myStories)
            {
                for (int i = 0; i < thisStory.storyConcept.Count; i++)
                {
                }
                for (int i = 0; i < thisStory.storyType.Count; i++)
                {
                }
                for (int i = 0; i < thisStory.storyEmotion.Count; i++)
                {
                }
            }
        }

        ///-------------------------------------------------------------------
        /// FOR PERSONALITY LOADING
        ///
        /// -------------------------------------------------------------------

        public void ReturnCharacterList(ref string[] charList)
        {
            // Lists character names from the concept table files in the working folder.
            string[] files = Directory.GetFiles(filePath, "xmltblLTM*.xml");
            for (int i = 0; i < files.Length; i++)
            {
                // Drops the folder, the separator and the 9-character xmltblLTM prefix: filePath
                // length plus 10. For example, ".../xmltblLTMGuard.xml" becomes "Guard.xml".
                files[i] = files[i].Substring(filePath.Length + 10); //Strip the folder and file prefix
                // Then drops the 4-character ".xml" extension, leaving "Guard".
                files[i] = files[i].Remove(files[i].Length - 4);
            }
            charList = files;
        }

        /// <summary>
        /// Merges two characters' saved concepts into char2's file, keeping char1's version of any
        /// shared name. The loaded myLTM is not touched.
        /// </summary>
        public bool CopySaveMemories(string char1, string char2)
        {
            List<LTMConcept> myLTM1 = new List<LTMConcept>();

            // char1 is loaded first, so its entries come first and win the dedupe below. A missing
            // file counts as empty.
            LoadXMLMemIntoMemory(char1, ref myLTM1);

            //Other Personality
            LoadXMLMemIntoMemory(char2, ref myLTM1);

            //Compare - can't have two of the same memories
            CompareItems(ref myLTM1);

            // The private SaveLTM writes no timeBetMaint element, so the merged file carries no
            // maintenance counter.
            SaveLTM(char2, myLTM1);

            return true;
        }

        /// <summary>
        /// Same merge for stories: char1's story wins on identical text, and the result is written
        /// to char2's file.
        /// </summary>
        public bool CopySaveStories(string char1, string char2)
        {
            List<LTMStories> myStories1 = new List<LTMStories>();

            LoadXMLStoriesIntoMemory(char1, ref myStories1);

            //Other Personality
            LoadXMLStoriesIntoMemory(char2, ref myStories1);

            // Dedupe is by exact story text, so entries differing only in case are both kept.
            CompareItems(ref myStories1);

            SaveStories(char2, myStories1);

            return true;
        }

        /// <summary>
        /// GroupBy keeps groups in order of first appearance, and First takes the earliest, so
        /// earlier entries win.
        /// </summary>
        private void CompareItems(ref List<LTMConcept> toCompare)
        {
            // Names are compared exactly, so names differing only in case both survive.
            toCompare = toCompare.GroupBy(tc => tc.conceptName).Select(x => x.First()).ToList();
        }

        /// <summary>
        /// Same first-wins dedupe, keyed on story text.
        /// </summary>
        private void CompareItems(ref List<LTMStories> toCompare)
        {
            toCompare = toCompare.GroupBy(tc => tc.storyText).Select(x => x.First()).ToList();
        }

        /// <summary>
        /// Parses another character's saved concept table into the given list, appending to what it
        /// already holds.
        /// </summary>
        private void LoadXMLMemIntoMemory(string char1, ref List<LTMConcept> myLTM1)
        {
            string myChar1File = string.Empty;

            // Reads from the working folder only. A missing file is treated as an empty plain
            // table.
            if (File.Exists(filePath + "/" + "xmltblLTM" + char1 + ".xml"))
            {
                myChar1File = System.IO.File.ReadAllText(filePath + "/" + "xmltblLTM" + char1 + ".xml");
                myChar1File = decryptData(myChar1File);
            }
            else
            {
                // The template is not encrypted because it is not decrypted.
                string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n" + "<tblLTMConcepts>";
                //Instead of loading default, write empty pro-forma
                newLongTerm += "</tblLTMConcepts>";
                myChar1File = newLongTerm;
            }

            // Reuses xmlDoc, replacing the document Init loaded; the concept list itself is
            // unaffected.
            xmlDoc.LoadXml(myChar1File);
            XmlNodeList lTMlist = xmlDoc.GetElementsByTagName("memory");
            foreach (XmlNode lTM in lTMlist)
            {
                // Same positional and by-name parsing as Init, so the same layout rules apply.
                string myConcept1 = lTM.Attributes.GetNamedItem("memName").Value;
                float myConStr1 = Convert.ToSingle(lTM.ChildNodes.Item(0).InnerText);
                string myEmo1 = lTM.ChildNodes.Item(1).InnerText;
                myLTM1.Add(new LTMConcept { conceptName = myConcept1, conceptStrength = myConStr1, emoTie = myEmo1 });
                int propCount1 = 0;
                foreach (XmlNode child1 in lTM.ChildNodes)
                {
                    if (child1.Name == "relMemory")
                    {
                        string myRelCon = child1.ChildNodes.Item(0).InnerText;
                        int myRelConDir = Convert.ToInt32(child1.ChildNodes.Item(1).InnerText);
                        float myRelConStrength = Convert.ToSingle(child1.ChildNodes.Item(2).InnerText);
                        myLTM1[myLTM1.Count - 1].relConcepts.Add(new RelatedConcepts { relatedConcept = myRelCon, relConDirection = myRelConDir, relConStrength = myRelConStrength });
                        foreach (XmlNode cChild1 in child1.ChildNodes)
                        {
                            if (cChild1.Name == "propMemory")
                            {
                                string myProp = cChild1.ChildNodes.Item(0).InnerText;
                                // Properties are read as integers without propUr, as in Init.
                                int myPropStrength = Convert.ToInt32(cChild1.ChildNodes.Item(1).InnerText);
                                myLTM1[myLTM1.Count - 1].relConcepts[propCount1].relConProperties.Add(new Properties { propName = myProp, propStrength = myPropStrength });
                            }
                        }
                        propCount1++;
                    }
                    if (child1.Name == "permaMem")
                    {
                        bool myPerma = Convert.ToBoolean(child1.InnerText);
                        myLTM1[myLTM1.Count - 1].permanent = myPerma;
                    }
                    if (child1.Name == "obfusMem")
                    {
                        bool myObfu = Convert.ToBoolean(child1.InnerText);
                        myLTM1[myLTM1.Count - 1].obfuscated = myObfu;
                    }
                    if (child1.Name == "isUrMem")
                    {
                        bool myUr = Convert.ToBoolean(child1.InnerText);
                        myLTM1[myLTM1.Count - 1].isUrConcept = myUr;
                    }
                    if (child1.Name == "context")
                    {
                        myLTM1[myLTM1.Count - 1].context.Add(new ContextItems
                        {
                            contextName = child1.ChildNodes.Item(0).InnerText,
                            contextStrength = Convert.ToSingle(child1.ChildNodes.Item(1).InnerText)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Parses another character's story table into the given list, appending to it.
        /// </summary>
        private void LoadXMLStoriesIntoMemory(string char1, ref List<LTMStories> myStories1)
        {
            string myChar1File = string.Empty;

            if (File.Exists(filePath + "/" + "xmltblStories" + char1 + ".xml"))
            {
                myChar1File = System.IO.File.ReadAllText(filePath + "/" + "xmltblStories" + char1 + ".xml");
                myChar1File = decryptData(myChar1File);
            }
            else
            {
                string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n" + "<tblLTMStories>";
                //Instead of loading default, write empty pro-forma
                newLongTerm += "</tblLTMStories>";
                myChar1File = newLongTerm;
            }

            // Reuses xmlDoc2.
            xmlDoc2.LoadXml(myChar1File);
            XmlNodeList lTMlist = xmlDoc2.GetElementsByTagName("story");
            foreach (XmlNode lTM in lTMlist)
            {
                // The first child is taken as the story text by position, as in Init.
                string myStoryText = lTM.ChildNodes.Item(0).InnerText;
                myStories1.Add(new LTMStories { storyText = myStoryText });
                int count1 = 0;
                foreach (XmlNode child in lTM.ChildNodes)
                {
                    if (child.Name == "storyStrength")
                    {
                        float myStoryStr = Convert.ToSingle(child.InnerText);
                        myStories1[myStories1.Count - 1].storyStrength = myStoryStr;
                    }
                    if (child.Name == "storyType")
                    {
                        string myStoryType = child.InnerText;
                        myStories1[myStories1.Count - 1].storyType.Add(myStoryType);
                    }
                    if (child.Name == "storyConcept")
                    {
                        string myStoryConcept = child.InnerText;
                        myStories1[myStories1.Count - 1].storyConcept.Add(myStoryConcept);
                    }
                    if (child.Name == "storyEmotion")
                    {
                        string myStoryEmo = child.InnerText;
                        myStories1[myStories1.Count - 1].storyEmotion.Add(myStoryEmo);
                    }
                    if (child.Name == "permaMem")
                    {
                        bool myPerma = Convert.ToBoolean(child.InnerText);
                        myStories1[myStories1.Count - 1].permanent = myPerma;
                    }
                    if (child.Name == "obfusMem")
                    {
                        bool myObfu = Convert.ToBoolean(child.InnerText);
                        myStories1[myStories1.Count - 1].obfuscated = myObfu;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a concept list to another character's table. It uses the same layout as the
        /// public SaveLTM, without the maintenance counter and without re-reading the file.
        /// </summary>
        private void SaveLTM(string charName, List<LTMConcept> myLTM1)
        {
            string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n" + "<tblLTMConcepts>" + "\n"; ;

            foreach (LTMConcept lTM in myLTM1)
            {
                newLongTerm += "<memory memName = '" + SecurityElement.Escape(lTM.conceptName) + "'>" + "\n";
                newLongTerm += "<memStrength>" + lTM.conceptStrength + "</memStrength>" + "\n";
                newLongTerm += "<memEmoTie>" + SecurityElement.Escape(lTM.emoTie) + "</memEmoTie>" + "\n";
                for (int c = 0; c < lTM.relConcepts.Count; c++)
                {
                    newLongTerm += "<relMemory>" + "\n" + "<relConcept>" + SecurityElement.Escape(lTM.relConcepts[c].relatedConcept) + "</relConcept>" + "\n";
                    newLongTerm += "<relConDir>" + lTM.relConcepts[c].relConDirection + "</relConDir>" + "\n";
                    newLongTerm += "<relConStr>" + lTM.relConcepts[c].relConStrength + "</relConStr>" + "\n";
                    if (lTM.relConcepts[c].relConProperties.Count > 0)
                    {
                        foreach (Properties prop in lTM.relConcepts[c].relConProperties)
                        {
                            newLongTerm += "<propMemory>" + "\n" + "<relConProperty>" + SecurityElement.Escape(prop.propName) + "</relConProperty>" + "\n";
                            newLongTerm += "<relPropStrength>" + prop.propStrength + "</relPropStrength>" + "\n" + "</propMemory>" + "\n";
                        }
                    }
                    newLongTerm += "</relMemory>" + "\n";
                }
                newLongTerm += "<permaMem>" + lTM.permanent + "</permaMem>" + "\n";
                newLongTerm += "<obfusMem>" + lTM.obfuscated + "</obfusMem>" + "\n";
                newLongTerm += "<isUrMem>" + lTM.isUrConcept + "</isUrMem>" + "\n";
                //Add new context here
                foreach (ContextItems context in lTM.context)
                {
                    newLongTerm += "<context>" + "\n" + "<contextMem>" + SecurityElement.Escape(context.contextName) + "</contextMem>" + "\n";
                    newLongTerm += "<contextStr>" + context.contextStrength + "</contextStr>" + "\n" + "</context>" + "\n";
                }
                newLongTerm += "</memory>" + "\n";
            }

            // The file is closed without a timeBetMaint element.
            newLongTerm += "</tblLTMConcepts>";

            newLongTerm = encryptData(newLongTerm);

            // Overwrites the target character's table.
            File.WriteAllText(filePath + "/" + "xmltblLTM" + charName + ".xml", newLongTerm);
        }

        /// <summary>
        /// Writes a story list to another character's table, encrypted. Unlike the public
        /// SaveStories, it writes no unencrypted copy.
        /// </summary>
        private void SaveStories(string charName, List<LTMStories> myStories1)
        {
            string newLongTerm = "<?xml version='1.0' encoding='UTF-8'?>" + "\n";
            newLongTerm += "<tblLTMStories>" + "\n";

            foreach (LTMStories lTM in myStories1)
            {
                newLongTerm += "<story>" + "\n";
                newLongTerm += "<storyText>" + lTM.storyText + "</storyText>" + "\n";
                newLongTerm += "<storyStrength>" + lTM.storyStrength + "</storyStrength>" + "\n";
                for (int c = 0; c < lTM.storyType.Count; c++)
                {
                    newLongTerm += "<storyType>" + lTM.storyType[c] + "</storyType>" + "\n";
                }
                for (int c = 0; c < lTM.storyConcept.Count; c++)
                {
                    newLongTerm += "<storyConcept>" + lTM.storyConcept[c] + "</storyConcept>" + "\n";
                }
                for (int c = 0; c < lTM.storyEmotion.Count; c++)
                {
                    newLongTerm += "<storyEmotion>" + lTM.storyEmotion[c] + "</storyEmotion>" + "\n";
                }
                newLongTerm += "<permaMem>" + lTM.permanent + "</permaMem>" + "\n";
                newLongTerm += "<obfusMem>" + lTM.obfuscated + "</obfusMem>" + "\n";
                newLongTerm += "</story>" + "\n";
            }

            newLongTerm += "</tblLTMStories>";

            // Encrypted the same way as every table Init reads.
            newLongTerm = encryptData(newLongTerm);

            File.WriteAllText(filePath + "/" + "xmltblStories" + charName + ".xml", newLongTerm);
        }

        //Delete all current tables loaded, clear memory too.
        public void ClearLTM()
        {
            // Clears only the in-memory lists. Files are unchanged until a Save call writes the
            // now-empty lists.
            myLTM.Clear();
            myStories.Clear();
        }

        ///-------------------------------------------------------------------
        /// ENCRYPT/DECRYPT
        /// https://stackoverflow.com/questions/31633924/how-to-read-encrypted-xml-file-using-c-sharp
        ///
        /// -------------------------------------------------------------------

        public string encryptData(string toEncrypt)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); //32 bytes long
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            // Rijndael with its default 128-bit block is AES. The key bytes must total 16, 24 or
            // 32 for a valid key size. ECB mode uses no IV, and PKCS7 pads the final block.
            RijndaelManaged rDel = new RijndaelManaged
            {
                Key = keyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            // Encrypts the whole UTF-8 text in one final-block call.
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
                    toEncryptArray.Length);

            // Base64 makes the ciphertext safe to store with File.WriteAllText.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public string decryptData(string toDecrypt)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); //32 bytes long
            // The input must be valid Base64, or FromBase64String throws a FormatException, so
            // plain XML files cannot be loaded through this path.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged
            {
                Key = keyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            // The settings must match encryptData exactly, or the padding check fails and
            // decryption throws.
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            // Decoded as UTF-8 to match the encoding used in encryptData.
            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
