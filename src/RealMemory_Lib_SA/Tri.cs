using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Windows.Speech;                                      // specific for speech recognition
using UnityEngine.SceneManagement;

// Real Memory System Structures will be managed here, or at least stored here.
namespace RealMemory_Lib_SA
{
    // Has someone been identified / ID'd yet. True for yes, False for no.
    enum Tri { True, False, Unknown };
}
