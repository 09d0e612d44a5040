/*
 * Handles what happens after the player-talk panel closes, then the coach's weekly advice, then
 * switching into and out of the trade panel. DonePlayers checks which of the seven player-request
 * buttons were left interactable. For each one it applies a personality change through
 * PlayerLoader, to that player or to the whole "Dots" roster. It then swaps the player panel for
 * the coach panel and builds the coach's message from weekNumber, the coach's "kind" score and
 * stored coach memories. In week 3 that message can open a two-choice reply bar whose clicks go to
 * CoachTalkReaction, and coachResigned, set there or in week 4, makes every later call show no
 * coach. TradeManagers and DoneTrading work as a pair, with drinkAfterTrade carried from the first
 * to the second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;                       // requires System.Xml reference
 
public partial class SeasonManager : MonoBehaviour {

    /// <summary>
    /// Runs when the user closes the player-talk panel. Each of the seven choice slots is checked
    /// in turn. A slot whose button is still interactable is treated as a request that went
    /// unanswered, so that player, or for a "Group" slot each player on the "Dots" team, is loaded
    /// and given ChangePersonality("minuLike"). The method then hides the player UI, shows the
    /// coach panel and writes the coach's text for the current week.
    /// </summary>
    public void DonePlayers() {
        bgPanel.SetActive(true);
        // Deactivating and reactivating each button runs its OnDisable and OnEnable, which clears
        // any leftover pressed or highlighted state from the last click while leaving the buttons
        // active.
        btnDonePlyr.SetActive(false);
        btnDonePlyr.SetActive(true);
        btnConvo1.SetActive(false);
        btnConvo1.SetActive(true);
        btnConvo2.SetActive(false);
        btnConvo2.SetActive(true);
        btnConvo3.SetActive(false);
        btnConvo3.SetActive(true);

        // Set whenever any slot below counts as ignored, and it decides whether the coach opens
        // with a warning. It stays false only when all seven choice buttons are non-interactable.
        bool coachTalksBack = false;

        // Slot 1 maps to index 0 of plyrTalking.whoWantsTalk and whyWantsTalk, slot 2 to index 1,
        // and so on up to slot 7 at index 6. Because && short-circuits, an index is read only when
        // its button is interactable. The label text "Group" marks a slot that stands for the
        // whole team rather than one named player.
        if (btnPlyrChoice1.GetComponent<Button>().interactable && txtPChoice1.text != "Group") {
            coachTalksBack = true;
            // The second argument is the slot index and the stored reason is passed through
            // unchanged. In every branch of this method ChangePersonality is called directly after
            // LoadPlayer, in that order.
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[0],0, plyrTalking.whyWantsTalk[0], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            // An ignored player whose reason was "wantsTrade" also gets TradeTalks("tried")
            // called, on top of the personality change.
            if (plyrTalking.whyWantsTalk[0] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice1.GetComponent<Button>().interactable && txtPChoice1.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            // Example: a roster of 12 names runs the loop for j = 0 through 11. An empty list
            // skips the loop, but coachTalksBack has already been set to true.
            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }

        // Slots 2 to 7 repeat the slot 1 logic with their own button, label and array index. Each
        // slot is checked on its own, so several can fire in one call.
        if (btnPlyrChoice2.GetComponent<Button>().interactable && txtPChoice2.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[1],1, plyrTalking.whyWantsTalk[1], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[1] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice2.GetComponent<Button>().interactable && txtPChoice2.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                // Group loads pass slot index 0 here, as in every Group branch, not this slot's
                // own index.
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        
        if (btnPlyrChoice3.GetComponent<Button>().interactable && txtPChoice3.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[2],2, plyrTalking.whyWantsTalk[2], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[2] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice3.GetComponent<Button>().interactable && txtPChoice3.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        
        if (btnPlyrChoice4.GetComponent<Button>().interactable && txtPChoice4.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[3],3, plyrTalking.whyWantsTalk[3], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[3] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice4.GetComponent<Button>().interactable && txtPChoice4.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        
        if (btnPlyrChoice5.GetComponent<Button>().interactable && txtPChoice5.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[4],4, plyrTalking.whyWantsTalk[4], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[4] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice5.GetComponent<Button>().interactable && txtPChoice5.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        
        if (btnPlyrChoice6.GetComponent<Button>().interactable && txtPChoice6.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[5],5, plyrTalking.whyWantsTalk[5], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[5] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice6.GetComponent<Button>().interactable && txtPChoice6.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        
        if (btnPlyrChoice7.GetComponent<Button>().interactable && txtPChoice7.text != "Group") {
            coachTalksBack = true;
            GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[6],6, plyrTalking.whyWantsTalk[6], false);
            GetComponent<PlayerLoader>().ChangePersonality("minuLike");

            if (plyrTalking.whyWantsTalk[6] == "wantsTrade") {
                GetComponent<PlayerLoader>().TradeTalks("tried");
            }
        }
        else if (btnPlyrChoice7.GetComponent<Button>().interactable && txtPChoice7.text == "Group") {
            coachTalksBack = true;

            List<string> thesePlyrs = new List<string>();
            thesePlyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
            int j = 0; 

            while (j<thesePlyrs.Count) {
                GetComponent<PlayerLoader>().LoadPlayer(thesePlyrs[j],0, "Group", false);
                GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                j+=1;
            }
        }
        // Gives the main buttons back. The week 3 reply bar further down may lock them again until
        // the user answers.
        MakeButtonsInteract(true);
        // GameObject.Find only finds active objects by name, so this button must be active at this
        // point or the lookup yields null. Making it non-interactable and clearing btnPlyrOn stops
        // the player-talk step from being opened again.
        GameObject.Find("btnTalkToPlayers").GetComponent<Button>().interactable = false;
        btnPlyrOn = false;
    
        // Each panel is hidden by setting alpha to 0 and also turning off interactable and
        // blocksRaycasts, because alpha alone would leave an invisible panel that still takes
        // clicks. The coach panel gets the reverse, so it is both visible and clickable.
        UIPlayers.GetComponent<CanvasGroup>().alpha = 0;
        UIPlayers.GetComponent<CanvasGroup>().interactable = false;
        UIPlayers.GetComponent<CanvasGroup>().blocksRaycasts = false;
        ConvoBar.GetComponent<CanvasGroup>().alpha = 0;
        ConvoBar.GetComponent<CanvasGroup>().interactable = false;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 0;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UICoach.GetComponent<CanvasGroup>().alpha = 1;
        UICoach.GetComponent<CanvasGroup>().interactable = true;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // A ScrollRect vertical position of 1 is the top, so the new message is shown from its
        // start.
        coachScroll.verticalNormalizedPosition = 1;

        txtCoachName.text = "Coach Christine Uno";
        // The text is emptied here because every message below is built with += on top of it.
        txtCoach.text = string.Empty;

        // Once coachResigned is true, whether set in week 4 or in CoachTalkReaction, every later
        // call skips the whole switch and shows the no-coach line instead.
        if (!coachResigned) {

            // The warning about ignored players comes first and ends with a blank line, so the
            // weekly advice is appended after it. week2Groove is cleared whenever this warning
            // appears.
            if (coachTalksBack) {
                txtCoach.text = "You know, you should be careful about ignoring your players when they want to speak to you. It could have ... consequences.\n\n";
                coachTalksBack = false;
                week2Groove = false;
            }

            // Only weeks 1 to 4 have advice. For any other weekNumber no case matches, so txtCoach
            // shows only the warning, or stays empty if there was none.
            switch (weekNumber) {
                case 1:
                    // A "kind" score of 2 or more chooses the warmer lines. btnMngrOn is tested
                    // first, so if managers are still open that hint wins even when practice is
                    // also open. Otherwise a false btnPractOn means only the game is left, and the
                    // last branch covers practice still open.
                    if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno","kind") >= 2) {

                        if (btnMngrOn) {
                            txtCoach.text += "Don't forget to talk to other managers! Getting to know them might give you an advantage.";

                            // The notebook sentence is added only when nbookOpen is set, and its
                            // leading space continues the same paragraph.
                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Click 'Play game!' whenever you're ready to play this week's game. I think we're ready.";
                        }
                        else {
                            txtCoach.text += "Remember to practice, for the players' sake as well as your own.";
                        }
                    }
                    else {

                        // The curter set uses the same flag order. Here the 'Play game!' reminder
                        // is appended only together with the notebook hint, so with managers open
                        // and no notebook the message is a single sentence.
                        if (btnMngrOn) {
                            txtCoach.text += "Try talking to other managers. It might give you an advantage.";
                            if (nbookOpen) {
                                txtCoach.text += " Your father's notebook might be useful.\n\n";
                                txtCoach.text += "Or of course you can click 'Play game!' whenever you're ready to play this week's game.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Click 'Play game!' whenever you're ready to play this week's game.";
                        }
                        else {
                            txtCoach.text += "Maybe we should practice, for the players' sake.";
                        }
                    }
                break;
                case 2:
                    // checkCoachYet and the npcYet strings are declared inside one case, but C#
                    // scopes them to the whole switch block, so later cases assign them again
                    // before use. In week 2 this is 2 - 1 = 1, which makes the memory key "left
                    // managers hanging in week 1".
                    int checkCoachYet = 0;
                    checkCoachYet = weekNumber - 1; 

                    if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno","kind") >= 2) {
                        // From week 2 on, managers-and-practice is tested before managers-only.
                        // With both flags open, one message carries both the managers hint and the
                        // practice reminder.
                        if (btnMngrOn && btnPractOn) {
                            // CheckMemory returns a string, and only an exact "true" counts.
                            // "false", an empty string or any other value takes the milder line.
                            if (GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week "+checkCoachYet) == "true") {
                                Debug.Log("left mngrs hanging week 1");
                                txtCoach.text += "After last week some of the other managers are unhappy that you didn't bother to speak with them. Getting to know them might give you an advantage.\n\nAnd remember to practice!";
                            }
                            else {
                                txtCoach.text += "Don't forget to keep talking to other managers! And of course practice!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And the other managers might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            if (GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week "+checkCoachYet) == "true") {
                                Debug.Log("left mngrs hanging week 1");
                                txtCoach.text += "After last week some of the other managers are unhappy that you didn't bother to speak with them. Getting to know them might give you an advantage.";
                            }
                            else {
                                txtCoach.text += "Don't forget to keep talking to other managers!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Click 'Play game!' whenever you're ready to play this week's game. I think we're ready.";
                        }
                        else {
                            txtCoach.text += "Remember to practice, for the players' sake as well as your own.";
                        }
                    }
                    else {
                        if (btnMngrOn && btnPractOn) {
                            // The curter wording checks the same week 1 memory here, but its
                            // managers-only branch below does not consult it.
                            if (GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week "+checkCoachYet) == "true") {
                                Debug.Log("left mngrs hanging week 1");
                                txtCoach.text += "You made a lot of people unhappy last week. Getting to know the other managers might give you an advantage.\n\nAnd remember to practice!";
                            }
                            else {
                                txtCoach.text += "Don't forget to practice! And of course keep talking to other managers.";
                            }


                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            txtCoach.text += "Try talking to other managers. It might give you an advantage.";
                            if (nbookOpen) {
                                txtCoach.text += " Your father's notebook might be useful.\n\n";
                                txtCoach.text += "Or of course you can click 'Play game!' whenever you're ready to play this week's game.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Click 'Play game!' whenever you're ready to play this week's game.";
                        }
                        else {
                            txtCoach.text += "Maybe we should practice, for the players' sake.";
                        }
                    }
                break;
                case 3:
                    checkCoachYet = weekNumber - 1; 

                    // Week 3 reads the week 1 and week 2 memories up front so every branch can
                    // test them. Example: "true" then "false" gives the plain reminder, "false"
                    // then "true" gives the don't-skip warning, and both "true" gives the harshest
                    // line.
                    string npcYet1 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week 1");
                    string npcYet2 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week 2");

                    if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno","kind") >= 2) {
                        if (btnMngrOn && btnPractOn) {
                            if (npcYet1 == "true" && npcYet2 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2");
                                txtCoach.text += "It's Week 3 and you haven't even spoken to the other managers or gone to a game! I'm not even sure what to tell you anymore. Except ... remember to practice! At least practice ...";

                                // Both weeks missed with both flags open turns this into a choice.
                                // MakeButtonsInteract(false) locks the main buttons, and the reply
                                // bar is shown with its first two buttons while the third is
                                // hidden. The main buttons come back only through
                                // CoachTalkReaction.
                                MakeButtonsInteract(false);
                                ConvoBar.GetComponent<CanvasGroup>().alpha = 1;
                                ConvoBar.GetComponent<CanvasGroup>().interactable = true;
                                ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo1.GetComponent<CanvasGroup>().alpha = 1;
                                btnConvo1.GetComponent<CanvasGroup>().interactable = true;
                                btnConvo1.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo2.GetComponent<CanvasGroup>().alpha = 1;
                                btnConvo2.GetComponent<CanvasGroup>().interactable = true;
                                btnConvo2.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo3.GetComponent<CanvasGroup>().alpha = 0;
                                btnConvo3.GetComponent<CanvasGroup>().interactable = false;
                                btnConvo3.GetComponent<CanvasGroup>().blocksRaycasts = false;
                                btnConvo1.GetComponentInChildren<Text>().text = "I'll try! It's not my fault ... well, not really my fault.";
                                btnConvo2.GetComponentInChildren<Text>().text = "It's my team and I'll do what I want to.";

                                // RemoveAllListeners runs before AddListener so that reaching this
                                // point again does not stack a second handler and call
                                // CoachTalkReaction twice per click. Each lambda captures its own
                                // constant, 1 or 2.
                                btnConvo1.GetComponent<Button>().onClick.RemoveAllListeners();
                                btnConvo1.GetComponent<Button>().onClick.AddListener(() => CoachTalkReaction(1));
                                btnConvo2.GetComponent<Button>().onClick.RemoveAllListeners();
                                btnConvo2.GetComponent<Button>().onClick.AddListener(() => CoachTalkReaction(2));
                            }
                            else if (npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week! And of course practice!";
                            }
                            else {
                                txtCoach.text += "Keep on talking to other managers! And of course practice!";
                            }


                            if (nbookOpen) {
                                 txtCoach.text += " And the other managers might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            // The managers-only branch never opens the reply bar, even when both
                            // weeks were missed.
                            if (npcYet1 == "true" && npcYet2 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2");
                                txtCoach.text += "It's Week 3 and you haven't even spoken to the other managers or gone to a game! I'm not even sure what to tell you anymore. At least you've had the team practice.";
                            }
                            else if (npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week!";
                            }
                            else {
                                txtCoach.text += "Keep on talking to other managers!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                                txtCoach.text += "If you're ready to play this week's game, I am. Just try to make it to the game this week! Please?";
                        }
                        else {
                            txtCoach.text += "Remember to practice! Even if it doesn't make anyone perfect, it generally helps.";
                        }
                    }
                    else {
                        if (btnMngrOn && btnPractOn) {
                            if (npcYet1 == "true" && npcYet2 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2");
                                txtCoach.text += "It's Week 3 and you haven't even spoken to the other managers or gone to a game! I don't even know if I want to talk to you anymore. Just ... at least practice ...";

                                // The curter wording opens the same two-button reply bar under the
                                // same conditions. Only the coach's opening line differs.
                                MakeButtonsInteract(false);
                                ConvoBar.GetComponent<CanvasGroup>().alpha = 1;
                                ConvoBar.GetComponent<CanvasGroup>().interactable = true;
                                ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo1.GetComponent<CanvasGroup>().alpha = 1;
                                btnConvo1.GetComponent<CanvasGroup>().interactable = true;
                                btnConvo1.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo2.GetComponent<CanvasGroup>().alpha = 1;
                                btnConvo2.GetComponent<CanvasGroup>().interactable = true;
                                btnConvo2.GetComponent<CanvasGroup>().blocksRaycasts = true;
                                btnConvo3.GetComponent<CanvasGroup>().alpha = 0;
                                btnConvo3.GetComponent<CanvasGroup>().interactable = false;
                                btnConvo3.GetComponent<CanvasGroup>().blocksRaycasts = false;
                                btnConvo1.GetComponentInChildren<Text>().text = "I'll try! It's not my fault ... well, not really my fault.";
                                btnConvo2.GetComponentInChildren<Text>().text = "It's my team and I'll do what I want to.";

                                btnConvo1.GetComponent<Button>().onClick.RemoveAllListeners();
                                btnConvo1.GetComponent<Button>().onClick.AddListener(() => CoachTalkReaction(1));
                                btnConvo2.GetComponent<Button>().onClick.RemoveAllListeners();
                                btnConvo2.GetComponent<Button>().onClick.AddListener(() => CoachTalkReaction(2));
                            }
                            else if (npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers! And of course practice!";
                            }
                            else {
                                txtCoach.text += "Keep on talking to other managers! And of course practice!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And the other managers might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            if (npcYet1 == "true" && npcYet2 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2");
                                txtCoach.text += "It's Week 3 and you haven't even spoken to the other managers or gone to a game! I don't even know if I want to talk to you anymore.";
                            }
                            else if (npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers!";
                            }
                            else {
                                txtCoach.text += "Keep on talking to other managers!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "If you're ready to play this week's game, I am. At least I'll be there.";
                        }
                        else {
                            txtCoach.text += "Remember to practice! That's all I have to say.";
                        }
                    }
                break;
                case 4:
                    checkCoachYet = weekNumber - 1; 
                    // Week 4 reassigns the switch-scoped npcYet1 and npcYet2 and adds a third
                    // memory for week 3.
                    npcYet1 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week 1");
                    npcYet2 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week 2");
                    string npcYet3 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno","left managers hanging in week 3");

                    if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno","kind") >= 2) {
                        if (btnMngrOn && btnPractOn) {
                            // Order matters here: all three weeks are checked first, then weeks 1
                            // and 2, then week 3 alone. So "true", "false", "true" still reaches
                            // the week 3 branch, while "true", "true", "false" gives the
                            // don't-skip-a-week line.
                            if (npcYet1 == "true" && npcYet2 == "true" && npcYet3 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2 and 3");
                                txtCoach.text += "Week 4, and you've barely done your job. I'm not surprised that there's widespread anger at you throughout the league. Even I'm angry at you.\n\nIn fact, I'm sorry but I'm going to have to resign. This is just too much. (she leaves)";
                                // Setting coachResigned does not change this message, which
                                // already says she leaves. The flag takes effect on the next call,
                                // where the else below shows no coach. The notebook sentence can
                                // still be appended after it when nbookOpen is set.
                                coachResigned = true;
                            }
                            else if (npcYet1 == "true" && npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week! And of course practice!";
                            }
                            else if (npcYet3 == "true") {
                                txtCoach.text += "Remember to talk to other managers--don't skip another week! And of course practice!";
                            }
                            else {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week! And of course practice!";
                            }


                            if (nbookOpen) {
                                 txtCoach.text += " And the other managers might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            // Managers-only with all three weeks missed gives an angry line but
                            // does not resign. Only the both-flags-open branch sets coachResigned.
                            if (npcYet1 == "true" && npcYet2 == "true" && npcYet3 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2 and 3");
                                txtCoach.text += "Week 4, and you've barely done your job. I'm not surprised that there's widespread anger at you throughout the league.";
                            }
                            else if (npcYet1 == "true" && npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week!";
                            }
                            else if (npcYet3 == "true") {
                                txtCoach.text += "Remember to talk to other managers--don't skip another week!";
                            }
                            else {
                                txtCoach.text += "Remember to talk to other managers!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Should we move on to this week's game?";
                        }
                        else {
                            txtCoach.text += "Remember to practice! I know I'm a broken record on this, but I really believe in it.";
                        }
                    }
                    else {
                        // The curter wording mirrors the branch order above, including the
                        // resignation when all three memories are "true" and both flags are open.
                        if (btnMngrOn && btnPractOn) {
                            if (npcYet1 == "true" && npcYet2 == "true" && npcYet3 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2 and 3");
                                txtCoach.text += "Week 4, and you've barely done your job. I'm not surprised that there's widespread anger at you throughout the league. Even I'm angry at you. So angry, in fact, that I am resigning, effective immediately. (she leaves)";
                                coachResigned = true;


                            }
                            else if (npcYet1 == "true" && npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week! And of course practice!";
                            }
                            else if (npcYet3 == "true") {
                                txtCoach.text += "Remember to talk to other managers--don't skip another week! And of course practice!";
                            }
                            else {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week! And of course practice!";
                            }


                            if (nbookOpen) {
                                 txtCoach.text += " And the other managers might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (btnMngrOn) {
                            if (npcYet1 == "true" && npcYet2 == "true" && npcYet3 == "true") {
                                Debug.Log("left mngrs hanging week 1 and 2 and 3");
                                txtCoach.text += "Week 4, and you've barely done your job. I'm not surprised that there's widespread anger at you throughout the league. Even I'm angry at you.";
                            }
                            else if (npcYet1 == "true" && npcYet2 == "true") {
                                txtCoach.text += "Don't forget to keep talking to other managers--don't skip a week!";
                            }
                            else if (npcYet3 == "true") {
                                txtCoach.text += "Remember to talk to other managers--don't skip another week!";
                            }
                            else {
                                txtCoach.text += "Remember to talk to other managers!";
                            }

                            if (nbookOpen) {
                                 txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. Owners. The makers of this league.";
                            }
                        }
                        else if (!btnPractOn) {
                            txtCoach.text += "Should we move on to this week's game?";
                        }
                        else {
                            txtCoach.text += "Remember to practice! I know I'm a broken record on this, but I really believe in it.";
                        }
                    }
                break;
            }
        }
        else {
            // Replaces any text, including the ignored-players warning, since there is no coach to
            // speak it.
            txtCoach.text = "<i>[There is no coach]</i>";
        }
            
    }
        
    /// <summary>
    /// Handler for the week 3 reply bar wired up in DonePlayers, with convoButton 1 or 2. It first
    /// gives back the main buttons locked by MakeButtonsInteract(false). It then replaces the coach
    /// text rather than appending to it.
    /// </summary>
    private void CoachTalkReaction(int convoButton) {
        Debug.Log("convobutton "+convoButton);
        MakeButtonsInteract(true);

        if (convoButton == 1) {
            txtCoach.text = "Good then. Let's move on with the week.";
        }
        else {
            // Any value other than 1 is handled as reply 2. ChangeCoachAI is called on "kind" with
            // false, and the score is read back straight after, so the outcome depends on the
            // value after that change.
            GetComponent<CoachXMLAIInterface>().ChangeCoachAI("Coach Christine Uno","kind", false);

            // If the re-read score is now below 2, the coach resigns at once. coachResigned then
            // makes every later DonePlayers show no coach.
            if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno","kind") < 2) {

                txtCoach.text = "Yes. Yes it is. It's definitely not your parents' team anymore.\n\n(turns away)\n\nAnd so you'll find my resignation on your desk tomorrow.\n\n(she leaves)";
                coachResigned = true;
            }
            else {
                txtCoach.text = "Yes. Yes it is. Sorry, let's move on with the week.";
            }
        }

        // Toggling active clears each reply button's pressed look. Their CanvasGroups and the
        // whole ConvoBar are then hidden and made unclickable, so the bar stays closed until
        // DonePlayers opens it again. btnConvo3 was already hidden when the bar opened and is left
        // as it is.
        btnConvo1.SetActive(false);
        btnConvo1.SetActive(true);
        btnConvo1.GetComponent<CanvasGroup>().alpha = 0;
        btnConvo1.GetComponent<CanvasGroup>().interactable = false;
        btnConvo1.GetComponent<CanvasGroup>().blocksRaycasts = false;
        btnConvo2.SetActive(false);
        btnConvo2.SetActive(true);
        btnConvo2.GetComponent<CanvasGroup>().alpha = 0;
        btnConvo2.GetComponent<CanvasGroup>().interactable = false;
        btnConvo2.GetComponent<CanvasGroup>().blocksRaycasts = false;
        ConvoBar.GetComponent<CanvasGroup>().alpha = 0;
        ConvoBar.GetComponent<CanvasGroup>().interactable = false;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// Swaps the managers panel and reply bar for the trade panel plus the bottom bar. drinkAfter
    /// defaults to false, so a call without it also clears any drink left pending by an earlier
    /// call. DoneTrading reads the stored value.
    /// </summary>
    public void TradeManagers(bool drinkAfter = false) {
        UIManagers.GetComponent<CanvasGroup>().alpha = 0;
        UIManagers.GetComponent<CanvasGroup>().interactable = false;
        UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = false;
        ConvoBar.GetComponent<CanvasGroup>().alpha = 0;
        ConvoBar.GetComponent<CanvasGroup>().interactable = false;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UITrades.GetComponent<CanvasGroup>().alpha = 1;
        UITrades.GetComponent<CanvasGroup>().interactable = true;
        UITrades.GetComponent<CanvasGroup>().blocksRaycasts = true;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;

        drinkAfterTrade = drinkAfter;
    }

    /// <summary>
    /// Closes the trade panel and brings back the managers panel, the reverse of TradeManagers.
    /// UI_Bottom is not touched here, so it stays as TradeManagers left it.
    /// </summary>
    public void DoneTrading() {
        UITrades.GetComponent<CanvasGroup>().alpha = 0;
        UITrades.GetComponent<CanvasGroup>().interactable = false;
        UITrades.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UIManagers.GetComponent<CanvasGroup>().alpha = 1;
        UIManagers.GetComponent<CanvasGroup>().interactable = true;
        UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = true;

            // The pending drink is applied once: Drinks(-1) is called and the flag cleared, so a
            // second DoneTrading without a new TradeManagers does nothing extra.
            if (drinkAfterTrade) {
                GetComponent<ManagerLoader>().Drinks(-1);
                drinkAfterTrade = false;
            }
    }

}
