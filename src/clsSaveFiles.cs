/*
 * Holds the values saved for a session: the week, button and story flags, counters, and
 * relationship scores for the coach and seven other characters. Each of these has Kind, Dist and
 * Help values at an initial and a final point, and an initial facet array, with two jealousy
 * averages at each point. The class has no logic; what is written and read back is up to its
 * callers.
 */
using UnityEngine;

public class clsSaveFiles
{
    /// <summary>
    /// Starts at 0 on a new instance, so a fresh save reads as week 0 until set.
    /// </summary>
    public int weekNum { get; set; }

    public bool btnPractOn { get; set; }

    public bool btnPlyrOn { get; set; }

    public bool btnMngrOn { get; set; }

    public bool btnGameOn { get; set; }

    public bool btnViewNBOn { get; set; }

    public bool week2Groove { get; set; }

    public bool cabinetOpen { get; set; }

    public bool drawerOpen { get; set; }

    public bool nbookOpen { get; set; }

    /// <summary>
    /// Stored as an int rather than a bool like the flags around it, so it can hold more than two
    /// values.
    /// </summary>
    public int nbookLost { get; set; }
    public bool nChangeEntries { get; set; }
    public bool mumsPapers { get; set; }
    public bool mumNote { get; set; }
    public bool coachResigned { get; set; }
    /// <summary>
    /// Counter starting at 0; nothing here bounds it.
    /// </summary>
    public int drinksTaken { get; set; }
    public bool greyAnthony3 { get; set; }
    public bool atHospital { get; set; }

    public string txtCurrentCoach { get; set; }


    /// <summary>
    /// Kind, Dist and Help come as a triple per character and match the Final triples below name
    /// for name, so adding a character means adding both sets.
    /// </summary>
    public float coachInitKind { get; set; }
    public float coachInitDist { get; set; }
    public float coachInitHelp { get; set; }
    public float AlastairInitKind { get; set; }
    public float AlastairInitDist { get; set; }
    public float AlastairInitHelp { get; set; }
    public float PeoriaInitKind { get; set; }
    public float PeoriaInitDist { get; set; }
    public float PeoriaInitHelp { get; set; }
    public float AnthonyInitKind { get; set; }
    public float AnthonyInitDist { get; set; }
    public float AnthonyInitHelp { get; set; }
    public float JasmineInitKind { get; set; }
    public float JasmineInitDist { get; set; }
    public float JasmineInitHelp { get; set; }
    public float CatsInitKind { get; set; }
    public float CatsInitDist { get; set; }
    public float CatsInitHelp { get; set; }
    public float MagdaInitKind { get; set; }
    public float MagdaInitDist { get; set; }
    public float MagdaInitHelp { get; set; }
    public float UrsulaInitKind { get; set; }
    public float UrsulaInitDist { get; set; }
    public float UrsulaInitHelp { get; set; }


    //For midpoint save, and first half of season can use these
    public float jealAvgInitCa { get; set; }
    /// <summary>
    /// The Init and Final jealousy pairs are declared in opposite order, Ca then Ja here and Ja
    /// then Ca below, so code pairing them must match by name, not position.
    /// </summary>
    public float jealAvgInitJa { get; set; }

    //To Save Mid-point Cluster Ending
    public float coachFinalKind { get; set; }
    public float coachFinalDist { get; set; }
    public float coachFinalHelp { get; set; }
    public float AlastairFinalKind { get; set; }
    public float AlastairFinalDist { get; set; }
    public float AlastairFinalHelp { get; set; }
    public float PeoriaFinalKind { get; set; }
    public float PeoriaFinalDist { get; set; }
    public float PeoriaFinalHelp { get; set; }
    public float AnthonyFinalKind { get; set; }
    public float AnthonyFinalDist { get; set; }
    public float AnthonyFinalHelp { get; set; }
    public float JasmineFinalKind { get; set; }
    public float JasmineFinalDist { get; set; }
    public float JasmineFinalHelp { get; set; }
    public float CatsFinalKind { get; set; }
    public float CatsFinalDist { get; set; }
    public float CatsFinalHelp { get; set; }
    public float MagdaFinalKind { get; set; }
    public float MagdaFinalDist { get; set; }
    public float MagdaFinalHelp { get; set; }
    public float UrsulaFinalKind { get; set; }
    public float UrsulaFinalDist { get; set; }
    public float UrsulaFinalHelp { get; set; }

    //For midpoint save, and first half of season need to know (yes, these are switched)
    public float jealAvgFinalJa { get; set; }
    public float jealAvgFinalCa { get; set; }
    public bool runFeelings { get; set; }

    //New stuff for Wk. 4 feelings
    //Lets make an array of each initial and final value
    public float[] AlastairInitFacets { get; set; }
    /// <summary>
    /// These facet arrays are auto-properties with no initializer, so each is null until assigned
    /// and has no fixed length here.
    /// </summary>
    public float[] PeoriaInitFacets { get; set; }
    public float[] AnthonyInitFacets { get; set; }
    public float[] JasmineInitFacets { get; set; }
    public float[] CatsInitFacets { get; set; }
    public float[] MagdaInitFacets { get; set; }
    public float[] UrsulaInitFacets { get; set; }
    public float[] coachInitFacets { get; set; }

    //Music
    public bool musicOn { get; set; }
}
