/*
 * Measures how far the home and away score series drift apart, labels the change between two
 * neighbouring entries, and converts strings to and from Base64 AES text. MaxDifInScore and
 * WhichDoubleHalf both read the shared contHomeScore and contAwayScore lists at the same index, so
 * the two lists must stay aligned. encryptData and decryptData use one fixed key and mode, so text
 * only round-trips between them.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public partial class GameSimmer : MonoBehaviour {

	/// <summary>
	/// Returns the first index with the largest absolute home-away gap, or -1 when the list is
	/// empty or every gap is zero. For home [0,3,3] and away [0,0,7] the gaps are 0, 3 and 4,
	/// giving 2.
	/// </summary>
	private int MaxDifInScore() {

		float max = 0;
		int index = -1;

		for(int i=0; i<contHomeScore.Count; i++) {

			// Strict greater-than keeps the earliest index when gaps tie.
			if(Math.Abs(contHomeScore[i] - contAwayScore[i]) > max) {
				index = i;
				max = Math.Abs(contHomeScore[i] - contAwayScore[i]);
			}
		}

	return index;
	}

	/// <summary>
	/// Compares entry i with entry i-1, so i must be at least 1. Tests run in order and the first
	/// match wins; if none match, an empty string is returned.
	/// </summary>
	private string WhichDoubleHalf(int i) {

        string myEvent = string.Empty;
            
		// Exact equality: home 3 to 4.5 with away 7 to 5.5 matches here, but a value off by
		// rounding matches no branch.
		if(contHomeScore[i] == contHomeScore[i-1] + 1.5 && contAwayScore[i] == contAwayScore[i-1] - 1.5)
	    {
		    myEvent = "halfgoalcausedhome";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] - 1.5 && contAwayScore[i] == contAwayScore[i-1] + 1.5)
	    {
		    myEvent = "halfgoalcausedaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] + 0.5 && contAwayScore[i] == contAwayScore[i-1] - 0.5)
	    {
		    myEvent = "halfkickcausedhome";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] - 0.5 && contAwayScore[i] == contAwayScore[i-1] + 0.5)
	    {
		    myEvent = "halfkickcausedaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] + 1.5 && contAwayScore[i] == contAwayScore[i-1] - 0.5)
	    {
		    myEvent = "halfgoalhomekickawaycausedhome";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] - 0.5 && contAwayScore[i] == contAwayScore[i-1] + 1.5)
	    {
		    myEvent = "halfkickhomegoalawaycausedaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] - 1.5 && contAwayScore[i] == contAwayScore[i-1] + 0.5)
	    {
		    myEvent = "halfgoalhomekickawaycausedaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] + 0.5 && contAwayScore[i] == contAwayScore[i-1] - 1.5)
	    {
		    myEvent = "halfkickhomegoalawaycausedhome";
	    }
        else if(contHomeScore[i] == contHomeScore[i-1] + 9f)
	    {
		    myEvent = "doublegoalhome";
	    }
	    else if(contAwayScore[i] == contAwayScore[i-1] + 9f)
	    {
		    myEvent = "doublegoalaway";
	    }
        else if(contHomeScore[i] == contHomeScore[i-1] + 3f)
	    {
		    myEvent = "doublekickhome";
	    }
	    else if(contAwayScore[i] == contAwayScore[i-1] + 3f)
	    {
		    myEvent = "doublekickaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] + 5f)
	    {
		    myEvent = "doublegoalkickhome";
	    }
	    else if(contAwayScore[i] == contAwayScore[i-1] + 5f)
	    {
		    myEvent = "doublegoalkickaway";
	    }
	    else if(contHomeScore[i] == contHomeScore[i-1] + 7f)
	    {
		    myEvent = "doublekickgoalhome";
	    }
	    else if(contAwayScore[i] == contAwayScore[i-1] + 7f)
	    {
		    myEvent = "doublekickgoalaway";
	    }

	return myEvent;
	}

	public string encryptData(String toEncrypt)
    {
      // The 32-byte UTF-8 key gives a 256-bit AES key, and decryptData must use the same bytes.
      byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
      byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

      RijndaelManaged rDel = new RijndaelManaged();
      rDel.Key = keyArray;//AES-256-ECB, as every reader of the tables
      rDel.Mode = CipherMode.ECB;
      rDel.Padding = PaddingMode.PKCS7;

      ICryptoTransform cTransform = rDel.CreateEncryptor();
      // PKCS7 pads to 16-byte blocks, so 5 input bytes give one block and 24 Base64 characters.
      byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
      return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    public string decryptData(string toDecrypt)
    {
      byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
      byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

      RijndaelManaged rDel = new RijndaelManaged();
      rDel.Key = keyArray;
      rDel.Mode = CipherMode.ECB;
      rDel.Padding = PaddingMode.PKCS7;

      ICryptoTransform cTransform = rDel.CreateDecryptor();
      // With a wrong key or damaged input, the padding check usually fails and throws. Malformed
      // Base64 already throws in FromBase64String.
      byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

      return UTF8Encoding.UTF8.GetString(resultArray);
    }
}
