/*
 * Builds the game's story-text table when the scene starts. Start fills one clsGameText record per
 * story page with a lookup key, a title and the page text, and collects them in a list. It then
 * turns the list into an XML tree with sequential IDs, encrypts the XML text and writes it to a
 * file. Awake has to run first because it sets the folder that both Start and the snippet reader
 * use. encryptData and decryptData are a matching pair that share key, mode and padding, so text
 * written by one can be read back by the other. DisplaySnippets uses decryptData to read and log a
 * separate press-snippet table from the same folder.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Collections;
using UnityEngine;


/// <summary>
/// Unity component that does all of its work in lifecycle callbacks. The table is regenerated
/// whenever a scene containing this component starts.
/// </summary>
public class GameTextXMLCreator : MonoBehaviour {

	/// <summary>
	/// Each of these fields holds exactly one table entry, and Start fills and adds each one once,
	/// so the table gets 21 rows. Their IDs follow the order of the Add calls in Start, not the
	/// order in which the fields are declared here.
	/// </summary>
	clsGameText gmTextOp = new clsGameText ();	
	clsGameText gmTextOpC = new clsGameText ();	
	clsGameText gmTextOpCabY = new clsGameText ();	
	clsGameText gmTextOpCabN = new clsGameText ();	
	clsGameText gmTextOpCY = new clsGameText ();	
	clsGameText gmTextOpCN = new clsGameText ();	
	clsGameText gmTextOpCY2 = new clsGameText ();	
	clsGameText gmTextOpCMb2 = new clsGameText ();	
	clsGameText gmTextOpCN2 = new clsGameText ();	
	clsGameText gmTextOffWk2 = new clsGameText ();
	clsGameText gmTextOffWk3 = new clsGameText ();
	clsGameText gmTextOffWk4 = new clsGameText ();

	/// <summary>
	/// Story pages for the four match days, keyed Game1 to Game4 and added between the office
	/// pages.
	/// </summary>
	clsGameText gmText1 = new clsGameText ();
	clsGameText gmText2 = new clsGameText ();
	clsGameText gmText3 = new clsGameText ();
	clsGameText gmText4 = new clsGameText ();

	/// <summary>
	/// Bar and visitor scenes. drinkText4 is keyed NoDrinkText rather than following the DrinkText
	/// numbering, so anything that looks pages up by key must use that name.
	/// </summary>
	clsGameText drinkText1 = new clsGameText ();
	clsGameText drinkText2 = new clsGameText ();
	clsGameText drinkText3 = new clsGameText ();
	clsGameText drinkText4 = new clsGameText ();

	/// <summary>
	/// Closing page of the sequence, added last and so given the highest ID, 20.
	/// </summary>
	clsGameText hospitalText = new clsGameText ();


	/// <summary>
	/// Holds the entries in the order they are added. The position of each entry in this list
	/// becomes its ID attribute, counting from 0.
	/// </summary>
	List<clsGameText> allGmText = new List<clsGameText> ();

	/// <summary>
	/// Starts as null. Start builds the XML skeleton by appending to it, which works because
	/// concatenating null with a string yields just the string. Later the same field is overwritten
	/// with the serialized tree and then with its encrypted Base64 form.
	/// </summary>
	private string xmlDoc;
	/// <summary>
	/// Folder that holds both the generated table and the press-snippet file. It stays null until
	/// Awake runs.
	/// </summary>
	string filePath;

	/// <summary>
	/// Unity calls Awake before Start on the same component, so the path is set by the time Start
	/// writes the file or DisplaySnippets reads one.
	/// </summary>
	void Awake()
	{
		// Application.dataPath is the game's data folder (the Assets folder when running in the
		// editor), so the table lands under Manager/Initial/Tables inside it.
		filePath = Application.dataPath + "/Manager/Initial/Tables";
	}

	/// <summary>
	/// Each time this component starts, fills every entry, regenerates the whole table and
	/// overwrites the output file. Nothing is read back from or merged with an earlier file.
	/// </summary>
	void Start () {
		
		// splashPage is the lookup key stored as an XML attribute, and splashTitle and splashText
		// become child elements. A blank line between paragraphs is written as two newlines, and
		// the += lines join one page's paragraphs into a single string in source order.
		gmTextOp.splashPage = "Opening";
		gmTextOp.splashTitle = "The End and the Beginning";
		gmTextOp.splashText = "16 August 1961, 7:17 p.m. The funeral is at 7:30. An odd time for a funeral, at night, outdoors, but your parents had their own ideas of what was right and good and this was their choice: funeral at night, party afterward.\n\n";
		gmTextOp.splashText += "Somehow, you don’t feel up for partying.\n\n";
		gmTextOp.splashText += "At least they didn’t ask for the party to be right there, next to the family mausoleum. You shiver in the autumn air, and think, yeah, that would have been the joke. \"We’d never miss the after party!\" they would have said. Even if it meant they were there as ashes in fancy, gold-leaf covered urns.\n\n";
		gmTextOp.splashText += "OK, now you’d like the party to have started. Or at least the drinking.\n\n";
		gmTextOp.splashText += "There are many people at the funeral you do not recognize, but this is unsurprising. Your parents’ friends, business partners, other managers of the sport they were a part of … too many. Some surely wondering how the car had rolled, how it had caught fire. Conspiracy theories, all. Nobody official thought it anything but an accident. This whispering about how the dead had died makes you a bit sick. Have some courtesy, you think.\n\n";
		gmTextOp.splashText += "Courtesy ... At least these people were here. You haven't even been around to see your parents much over the past five years, other than the obligatory holiday dinner. But that was the price for trying to build your own life, running a business and making it work. Wasn't it? Maybe it was so you could prove your parents’ money was unnecessary, wasn't something you needed to lean on, especially since they were frittering it away on, of all things, a sports team--a team in a sport you knew nothing about, cared nothing about, and didn't think anyone else knew or cared about, either. But if some of these were people from that sport, all here to see them off, well ... maybe you were a little wrong, anyway. Everyone needs friends.\n\n";
		gmTextOp.splashText += "And now you've inherited that team, and though the suddenness of the ... events ... surrounding it have made it the last thing on your mind, you're expected to turn up this week and oversee the first game of the season, talk to the players, meet the other owner/managers in the league... ";
		gmTextOp.splashText += "\"Well, I'll try,\" you think, staring at your parents' final resting place in your own private tribute, the shadows flickering in the moonlight. In their honor ...";
		// Added first, so this entry gets ID 0, and the continuation page added next gets ID 1.
		allGmText.Add (gmTextOp);


		// The continuation page ends by asking whether to open the cabinet. The Y and N variants
		// that follow hold the text for each answer.
		gmTextOpC.splashPage = "OpeningCont";
		gmTextOpC.splashTitle = "The Office";
		gmTextOpC.splashText = "You arrive at your parents’ office a few days later—your office, you correct yourself—not sure what to expect, thinking maybe it will be like a gym, like a university sports field ... but you find just a small parking lot next to a red-brick building that looks more like a single-story doctor’s office, almost even a house, than a sports facility.\n\nThere’s what you presume to be the practice field beyond that, but it’s surrounded by a tall chain-link fence that’s covered in some sort of green mesh that you can’t see through, and along the top is the kind of barbed wire you’d expect for some kind of high-security facility. Except … the wire goes along both sides, as though it is not only to keep people out, but also to keep them in … Weird.\n\n";
		gmTextOpC.splashText += "Your keys open the door to the office, and inside … well, it’s obviously your Dad’s idea of an office: filled with books, comfy old furniture, small desk, enormous bookcase. More a library than a sports office. More a library than any office you’ve ever been in.\n\n";
		gmTextOpC.splashText += "There’s a beat-up file cabinet opposite the bookcase, and it’s actually locked; must’ve been your mother’s, you think, smiling. She was always more worried about security, about organization, about keeping things in their place. You’ve been left a keychain with several keys. Do you want to try to open it?\n\n";
		allGmText.Add (gmTextOpC);


		// OpeningCabY, ID 2, is the text for opening the cabinet. It ends with the same
		// desk-drawer question as the N variant.
		gmTextOpCabY.splashPage = "OpeningCabY";
		gmTextOpCabY.splashTitle = "The Office";
		gmTextOpCabY.splashText = "One of the keys opens the cabinet, but there’s nothing in it. That seems odd, you think. Certainly there should be papers on, well, everything. Charts, game strategies, something. Your Dad might try to keep all that in his head, but your mother would have written everything down.\n\n";
		gmTextOpCabY.splashText += "The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n";
		allGmText.Add (gmTextOpCabY);


		// OpeningCabN, ID 3. Both cabinet variants end with the same drawer question, so either
		// path reaches the same next choice.
		gmTextOpCabN.splashPage = "OpeningCabN";
		gmTextOpCabN.splashTitle = "The Office";
		gmTextOpCabN.splashText = "You leave the cabinet alone for now.\n\n";
		gmTextOpCabN.splashText += "The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n";
		allGmText.Add (gmTextOpCabN);


		// OpeningContYes, ID 4, is the answer for opening the drawer. Its text ends with a further
		// question about the notebook, which leads on to the Yes2, Mb2 or N2 pages.
		gmTextOpCY.splashPage = "OpeningContYes";
		gmTextOpCY.splashTitle = "The Office";
		gmTextOpCY.splashText = "It opens! Inside is a worn notebook with a brown cover. There is no writing on the outside. Do you take it out and look in it?\n\n";
		allGmText.Add (gmTextOpCY);


		// OpeningContNo, ID 5, is the answer for leaving the drawer shut. It ends at the knock on
		// the door without a notebook question.
		gmTextOpCN.splashPage = "OpeningContNo";
		gmTextOpCN.splashTitle = "The Office";
		gmTextOpCN.splashText += "You stop for a moment and realize that, even though you’ve tried to get in touch with some of your parents' old friends, no one seems to know anything about this team you’ve inherited. Maybe you should’ve cornered some of the managers at the funeral after all … if you could’ve figured out which ones they were …\n\n";
		gmTextOpCN.splashText += "There's a knock on the door ...";
		allGmText.Add (gmTextOpCN);


		// OpeningContYes2, ID 6. It shares its middle paragraph with Mb2 and N2, and is the only
		// one of the three to add the italic hint about the side menu.
		gmTextOpCY2.splashPage = "OpeningContYes2";
		gmTextOpCY2.splashTitle = "The Office";
		gmTextOpCY2.splashText = "It appears to be your Dad’s handwriting inside … so he did write something down after all! There are notes and strange figures, possibly about the other managers. Finally, something helpful!\n\n";
		// The italic tags are stored as ordinary characters inside the element text. LINQ to XML
		// escapes them on output, and reading the element's Value later returns the tags unchanged
		// for the display side to interpret.
		gmTextOpCY2.splashText += "<i>You can look at the notebook by clicking \"View notebook\" on the side menu.</i>\n\n";
		gmTextOpCY2.splashText += "You stop for a moment and realize that, even though you’ve tried to get in touch with some of your parents' old friends, no one seems to know anything about this team you’ve inherited. Maybe you should’ve cornered some of the managers at the funeral after all … if you could’ve figured out which ones they were …\n\n";
		gmTextOpCY2.splashText += "There's a knock on the door ...";
		allGmText.Add (gmTextOpCY2);


		// OpeningContMb2, ID 7. It has no notebook hint and ends with the drawer closing as the
		// coach enters, instead of with a knock.
		gmTextOpCMb2.splashPage = "OpeningContMb2";
		gmTextOpCMb2.splashTitle = "The Office";
		gmTextOpCMb2.splashText += "You stop for a moment and realize that, even though you’ve tried to get in touch with some of your parents' old friends, no one seems to know anything about this team you’ve inherited. Maybe you should’ve cornered some of the managers at the funeral after all … if you could’ve figured out which ones they were …\n\n";
		gmTextOpCMb2.splashText += "You close the drawer as your head coach comes in.\n\n";
		allGmText.Add (gmTextOpCMb2);


		// OpeningContN2, ID 8. It has the same closing paragraph and knock as Yes2, but opens with
		// the notebook being thrown away.
		gmTextOpCN2.splashPage = "OpeningContN2";
		gmTextOpCN2.splashTitle = "The Office";
		gmTextOpCN2.splashText = "Out the window it goes!\n\n";
		gmTextOpCN2.splashText += "You stop for a moment and realize that, even though you’ve tried to get in touch with some of your parents' old friends, no one seems to know anything about this team you’ve inherited. Maybe you should’ve cornered some of the managers at the funeral after all … if you could’ve figured out which ones they were …\n\n";
		gmTextOpCN2.splashText += "There's a knock on the door ...\n\n";
		allGmText.Add (gmTextOpCN2);


		// From here match-day and office pages alternate in the list: Game1, OfficeWk2a, Game2,
		// OfficeWk3a, Game3, OfficeWk4a and Game4 take IDs 9 to 15 in that order.
		gmText1.splashPage = "Game1";
		gmText1.splashTitle = "Flying on the jet plane ...";
		gmText1.splashText = "Yes, it’s game day. But your Dots are at home, and you’re flying off for business, gone the next two days. It was unavoidable, no matter the looks you got from Coach Uno. And possibly some of the players, although you didn’t tell them directly. Probably told by the coach ...\n\n";
		gmText1.splashText += "You’ll make it up to them, though. Next week you’ll pay even more attention to the game and to the players and other managers and to all those sorts of things. Do the managers even like you? Or care? And anyway, you’ll definitely go to the next game.\n\n";
		gmText1.splashText += "Your parents would understand. After all, this was all sprung on you. Can’t just drop everything to take over a team in a sport you don’t even know, and that no one seems willing to explain. You're still coming to terms with it all, and it's just kind of weird anyway. You need the normalcy of a business trip to recharge. You pat your briefcase, sitting in your lap full of paperwork just like it always is on these trips.\n\n";
		gmText1.splashText += "After you land in Springfield you do turn on the radio to try to hear a little hometown sports news, but all you find out is there was a terrible accident near the stadium and traffic was backed up for miles. You sure wouldn’t have wanted to be anywhere near that! But no scores, except football (which you understand just as little about as your own sport), so you get on with business. At least that's something you understand ... You'll get the game stats when you get back home.\n\n";
		allGmText.Add (gmText1);


		// gmTextOffWk2 is declared among the opening fields but added after gmText1, so its ID is
		// 10, not 9.
		gmTextOffWk2.splashPage = "OfficeWk2a";
		gmTextOffWk2.splashTitle = "The Office";
		gmTextOffWk2.splashText = "Back in your office, after an eventful week. But is it really yours? Your flight seemed to take you back to the real world, the world of your business, of your regular life. This place, well, it just doesn’t seem right. Not yet, anyway. Maybe it never will ... \n\nYou can imagine your Dad sitting in this very chair, rhapsodizing  about … well, everything. Probably about the game, in this setting. And your mother sitting across from him, going over charts and figures, probably chastising him about some awkward turn of phrase, as she used to do to you when you were living at home.\n\n";
		gmTextOffWk2.splashText += "It still seems strange that none of your mother’s charts (or any paperwork, really) are in this office, and neither are they at home. You know they exist; your Dad used to tease her about them. Like he teased you about your own work. Only with you, the teasing would turn into arguments about how disorganized he was.\n\n";
		gmTextOffWk2.splashText += "Come to think of it, you didn't actually know whether he and your mother argued about ... well, anything. She always seemed like such a strong person, like she'd never have to argue about anything. She certainly didn't brook any disagreement from you ...";
		allGmText.Add (gmTextOffWk2);


		// Game2, ID 11. The many += lines keep each paragraph separate in source while producing
		// one string for the page.
		gmText2.splashPage = "Game2";
		gmText2.splashTitle = "Game Two, Take One!";
		gmText2.splashText = "You wake the morning of the match and get ready, wondering how things will go. Do you go onto the field with your players? Get whisked up to a luxury box high in the stands? Hover around at the end congratulating your players?\n\n";
		gmText2.splashText += "After a light breakfast you venture out and tell your driver to take you to the stadium, near enough even though an away game. \"The stadium?\" he replied. Well yes, it's unusual, but that's where you're going. To see sports!\n\n";
		gmText2.splashText += "You wish you'd been able to pay more attention to what your parents did on these mornings, on \"game day,\" but it's not so much a wish as a bit of nostalgia, not for anything you’ve experienced but maybe for their experiences, and you stare out the car window looking at the passing scenery and wondering if you're following in their footsteps, seeing what they saw ...\n\n";
		gmText2.splashText += "The scenery slows, then stops, and you realize that traffic has backed up well away from the stadium. You had no idea the sport was this popular! You suddenly feel a little proud to be part of it. Then the pride gives way to impatience as your car crawls forward, the stadium looming before you. Where is the VIP entrance? Why isn't anyone rushing out to greet you, to make things move smoothly?\n\n";
		gmText2.splashText += "\"We're here,\" you hear, and you look up at the stadium close up for the first time.\n\n";
		gmText2.splashText += "\"American Football Stadium\" it says in bold, mocking letters.\n\n";
		gmText2.splashText += "\"We're at the wrong stadium!\"\n\n";
		gmText2.splashText += "Your driver looks passively at you. \"Sorry, but this is the stadium everyone means when they say 'the stadium.' I don't have a clue what other stadium you might be talking about.\"\n\n";
		gmText2.splashText += "You could berate him, but it's probably your own fault for not paying attention ... And there's no way to back out of the crowd now, get away and get to the real stadium before it's mostly over. And you did spend the whole week getting into the groove of it all, talking to managers and overseeing practice and all that. So missing the game itself isn't that big a deal. Is it?\n\n";
		gmText2.splashText += "So you stay and watch the football, which you find boring anyway, and while it turns out you're not following in your parents' footsteps exactly, you are making the best of a bad situation, and that's something, isn't it?";
		allGmText.Add (gmText2);


		// OfficeWk3a, ID 12, between the second and third match days.
		gmTextOffWk3.splashPage = "OfficeWk3a";
		gmTextOffWk3.splashTitle = "The Office";
		gmTextOffWk3.splashText = "Two weeks down, six weeks to go before this [wretched season is over], although you think wryly that you could always make the playoffs and make it even longer … Every drive to the office seems longer, more stressful, more intense, and with the days getting shorter each day’s drive is darker, which matches your mood.\n\n";
		gmTextOffWk3.splashText += "You try to shake it off, but as you walk the short distance to the doors of the building the shadows seem even darker than they should be. [God, it’s like the atmosphere of the bar has followed you here] ...\n\n";
		gmTextOffWk3.splashText += "Even inside, even with your Dad’s overly comfortable office furniture and the smell of slightly musty books, you can’t shake the feeling that something is wrong. ";
		allGmText.Add (gmTextOffWk3);

		// Game3, ID 13.
		gmText3.splashPage = "Game3";
		gmText3.splashTitle = "Jammin'!";
		gmText3.splashText = "This week you’re determined to make it. After all, you just need to get to that bar [you’ve already driven to yourself]. So you give your driver directions (no need to show up by yourself; you will show up in style) and off you go.\n\n";
		gmText3.splashText += "But though you’ve left plenty of time to get there … well, the 12-car pile-up on the only highway up into that wilderness has other intentions. The best-laid plans gang aft agley, you think, waiting. And waiting.\n\n";
		gmText3.splashText += "The radio is no help at all, but at this point, you didn’t figure it would be. You can hear about football all you want, as it insinuates itself further into American culture with every week’s games and with television already salivating at the ad revenues. At this rate, you’ll know its rules before you ever figure out those of your own game.\n\n";
		gmText3.splashText += "\"Your own game\" … well, at least you’re beginning to think of it as yours. As something you can share with your parents, finally. Even though they’re no longer here. And at least you have Anthony, and maybe Coach Uno, to help you sort out what happened to them. Maybe some of the other managers will come around, too. If they weren’t in on the whole sordid, shadowy thing.\n\n";
		gmText3.splashText += "Finally the traffic clears just enough to get to the next exit, just as the sports reports turn to 'other' games, giving you at least a summary of what happened to your team today as your driver turns the car around and heads toward home ...\n\n";
		allGmText.Add (gmText3);

		// OfficeWk4a, ID 14.
		gmTextOffWk4.splashPage = "OfficeWk4a";
		gmTextOffWk4.splashTitle = "The Office";
		gmTextOffWk4.splashText = "It’s a grey day, with flakes of grey snow falling, when you next go to the office. You haven’t been able to get ahold of Anthony since last week, and not being able to get to see the game last week, even though you knew where to go … well, if last week was foreboding, you’re not sure what to call this week.\n\n";
		gmTextOffWk4.splashText += "You sit in your office, all the lights on but warmth eluding you. A peal of thunder startles you, and you think, oh, great. Thundersnow.\n\n";
		gmTextOffWk4.splashText += "You still know about as much about this game as you do about how there could be thunder and snow at the same time. You know it exists. You can see the results. But it all seems mysterious, or worse, dangerous.\n\n";
		allGmText.Add (gmTextOffWk4);

		// Game4, ID 15, the last of the match-day pages.
		gmText4.splashPage = "Game4";
		gmText4.splashTitle = "Unhappy little accidents";
		gmText4.splashText = "Game four already, halfway through a season [of ignominy]. There’s still a chance the Dots could make the championship game, but it’d take a miracle.\n\n";
		gmText4.splashText += "Well, miracles are what you’re gearing up for. Starting with game four … by seeing the games at Mbar, you’ll be able to invigorate your team, impress the other managers, maybe even make Coach Uno happy.\n\n";
		gmText4.splashText += "And this time your driver knows the way, there are no accidents on the highway, and you can already see the turnoff for the back roads to the Mbar in the distance, so even if you got stuck in traffic you could practically walk to it and get there in plenty of ... in plenty of ... in plenty of ...\n\n";
		gmText4.splashText += "The world spins and it’s gone dark, and all you can hear is the distant murmuring of the wind, as though through trees, as though still repeating \"in plenty of ... in plenty of.\" Plenty of mockery, you think. What happened?\n\n";
		gmText4.splashText += "Maybe it’s just the idea of trees in the darkness, but somehow you find yourself back in the cemetery, back near your parents’ mausoleum, and without even some dramatic ghostly sighting you know that whatever’s gone wrong, it’s been planned for you, that the terrible thing wrenching you from your plans wasn’t just random, any more than it must have been for your parents, and you feel a chill as you realize with certainty that they died for someone’s terrible purpose, the game not just a game for someone, that same someone who must have decided you might find out ... in plenty of ... in plenty of ...\n\n";
		gmText4.splashText += "You see the lights of the nearby church, bright in the darkness, and you move toward them, knowing this is a dream and that, even if you find someone in the church, it won’t affect the real world in any way. But maybe … maybe it’s a way back, like your parents used to go on about from those books they read on astral planes and life after death and bright, bright lights and you have to get back to find out who did this and hunt them down in plenty of ... in plenty of ... in plenty of ...\n\n";
		allGmText.Add (gmText4);

		// The three bar scenes that follow take IDs 16 to 18, in the order DrinkText1, DrinkText2,
		// DrinkText3.
		drinkText1.splashPage = "DrinkText1";
		drinkText1.splashTitle = "Bars Shouldn't Be in the Middle of Nowhere";
		drinkText1.splashText = "You drive for an hour out to the middle of nowhere and there, where you’ve never even thought to look before, is a bar, just sitting there. The sign outside flickers only just enough that you can read it in the fading light of the dying day: Mbar. There isn’t even a hint as to why the name.\n\n";
		drinkText1.splashText += "You enter to find a dark room filled with the requisite tables and chairs, but no one to fill them. Even darker booths line the walls, and you think you can kinda see figures in some of them, but … there. One sort of subtly waved at you. Maybe.\n\n";
		drinkText1.splashText += "You make your way over to a person dressed like they’re hiding from the world by pretending to be a noir detective—long coat, wide-brimmed hat pulled down over eyes you cannot see, what may be a beard hidden in the dark shadows underneath. A hand shoves a beer in your direction as you slide into the booth facing the figure.\n\n";
		drinkText1.splashText += "\"Hi!\" you say, extending a hand for a shake. \"I’m ...\"\n\n";
		drinkText1.splashText += "\"No names are given here,\" growls your companion. \"No handshakes, either. Just … have a drink with me, and be quiet for a moment.\"\n\n";
		drinkText1.splashText += "He seems to be looking around the place, sussing it out. You glance around, but it looks the same as when you came in. So you just drink your beer and try not to stare at anyone.\n\n";
		drinkText1.splashText += "Your boothmate finally speaks. \"Sorry. Just we’re not even supposed to be meeting, ever. Might affect the game or something. Don’t know why, really.\" He takes a long drink. \"And … sorry about your parents.\"\n\n";
		drinkText1.splashText += "You raise your glass. \"Thanks,\" you say. \"Were you at the funeral?\"\n\n";
		drinkText1.splashText += "The figure seems to be staring at you for a moment, then says, \"No. Of course not. None of us were. Not really.\"\n\n";
		drinkText1.splashText += "Not really? None of them were? \"But then who were all those people? You’re telling me none of the other managers came to pay their respects?\" What kind of \"friends\" were these?\n\n";
		drinkText1.splashText += "He drinks again, places the empty glass on the edge of the table. \"We paid our respects. The only way we’re allowed.\"\n\n";
		drinkText1.splashText += "A shadow comes by, fills his mug with more beer, disappears before you can really see … her? his? features. Your fellow manager pays it no mind, pulls back his beer, drinks again.\n\n";
		drinkText1.splashText += "You take a sip of yours. \"What’s going on here? My parents said nothing about some creepy bar, a game no one will tell me about …\"\n\n";
		drinkText1.splashText += "\"Be quiet!\" you’re told in tones that actually make you shut up. The figure leans forward. \"Look, you seem like a good kid. Your parents were good people. I’m not sure how they got into all this, and I sure as heck don’t know why they got you into this. My advice is to get out now. Maybe you still can. I mean, you don’t know nothin’ about us, about any of this. I shouldn’t even have dragged you out here. Just, I guess, looking for a drinking buddy or something.\"\n\n";
		drinkText1.splashText += "\"Well … were you friends with my parents?\" you ask.\n\n";
		drinkText1.splashText += "He puts his hand to his face, rubs hi forehead with his knuckles, looks down at the table. \"Yeah … yeah, I guess.\" He looks back at you. \"Look, if you decide to stay, or you don’t have a choice, come back again next week.\" He leans forward slightly, and you can—almost—see a glint in his eyes, a flash of light coming from you-can’t-fathom-where, and he whispers, \"Good luck, kid.\" And then he stands up, a big man, and leaves, a shadow merging with shadows and then gone.\n\n";
		drinkText1.splashText += "You think of staying, of nursing your beer, of trying that trick of getting it refilled … but suddenly this place is very uncomfortable. You can almost feel that no one wants you here, that you’re out of place, that it might be bad to be found here at the wrong time by the wrong people … so you leave, hoping Anthony has paid for the beers, and driving away the barely flickering bar sign disappears quickly, and you wonder if you could even find this place again …\n\n";
		allGmText.Add (drinkText1);

		// DrinkText2, ID 17.
		drinkText2.splashPage = "DrinkText2";
		drinkText2.splashTitle = "Don't Ask, Don't Be Told";
		drinkText2.splashText = "You’re back again, at the darkened bar in the middle of nowhere. Being here in the daytime makes no difference; inside, it might as well be an eternal, murky night, shadowy figures waiting the tables, what few have guests. You see Anthony at the same table as before; he doesn’t even look up as you sit down. You wonder if you look just like all the other shadows here. Anthony is certainly only just discernible across from you, possible wearing the same clothes as before, and certainly the same coat/hat ensemble.\n\n";
		drinkText2.splashText += "\"[Commiserations],\" he says, raising his half-empty glass to you in a gesture that you’re sure would be the same whether you’d won or lost. You realize that somehow you have your own beer in front of you as well, so you raise it in thanks and don’t even bother saying the word. Anthony’s economy of movement is infectious.\n\n";
		drinkText2.splashText += "You sit in silence for a few moments before you ask him, \"So, my team has played a match and I’m barely any wiser as to what’s going on … \"\n\n";
		drinkText2.splashText += "But he stops you mid-sentence and replies, \"Well, you weren’t here.  How can you learn anything without seeing the game?\"\n\n";
		drinkText2.splashText += "You figure no one can see the embarrassment on your face, so you pretend it isn’t there. \"I had other plans before I ever inherited this team, so I wasn’t able to make it. And I’m doing the best I can.\" You sip your beer. \"Can’t you give me a tip or something? Or some history?\"\n\n";
		drinkText2.splashText += "He looks around like everyone else is listening to your conversation. You see no change in the place; shadowy figures serving beer to shadowy tables with shadowy guests. Anthony leans in and says, \"That’s what’s so screwy about this whole enterprise. I can’t tell you how anything works. I can’t even tell you how things worked in the past, or how we got to this godforsaken point.\"\n\n";
		drinkText2.splashText += "You feel exasperated. \"How did my parents know, then?\"\n\n";
		drinkText2.splashText += "\"They were here from the beginning.\" He leans in even closer, and you can tell by the alcohol on his breath he must’ve had several beers before you even arrived. Does he live here or something? He’s so close you can almost make out his eyes flashing under the brim of his hat, reflecting … what light? \n\n";
		drinkText2.splashText += "\"Maybe they accidentally said something to you? Maybe accidentally left something lying around?\" \n\n";
		drinkText2.splashText += "[if notebook available]\n\n";
		drinkText2.splashText += "He looks around, and you look up, too. The shadows somehow seem a bit more menacing now, though they don’t seem to be doing anything different. They may even seem a bit more… solid? But Anthony suddenly leans back, drinks the rest of his beer in one gulp, and looks up nervously when the waitstaff replaces it almost instantly with another. The shadow seems to hesitate for a moment at your table, and you wonder if anyone ever orders anything else. Maybe you should ask for a menu? But the figure wafts away again, as though in a brisk, chill wind, and Anthony waves at you as though he’s done talking to you. \"See you some other time,\" he says, as though he hadn’t said a word about anything else. And since he seems nervous, since the whole place is creeping you out, you get up and say, \"Yes, good to see you, another time.\" Then, on impulse, you finish, \"Maybe I should pick the place next time.\"\n\n";
		drinkText2.splashText += "You think you detect a change in facial expression, but you can’t be sure whether it’s a smile or a grimace. \"Good luck with that,\" Anthony says, and then you’re away, out in your car, starting it, driving off. Almost as though you had no choice in the matter.\n\n";
		drinkText2.splashText += "But worse, you keep looking in the rear view mirror, sure there are more shadows than there should ever be in the late afternoon sun of an autumn day.\n\n";
		allGmText.Add (drinkText2);

		// DrinkText3, ID 18. Its final line has no trailing blank line, unlike most other pages.
		drinkText3.splashPage = "DrinkText3";
		drinkText3.splashTitle = "I Have Questions ... but Do I Want Answers?";
		drinkText3.splashText = "You can hardly believe you’re on your way to this horrible bar again, but you really need to ask Anthony some questions, and he won’t go anywhere else, so … here you are.\n\n";
		drinkText3.splashText += "You arrive at night, the parking lot lit by the full moon high in the east, ghostly through a shroud of clouds that make it seem far away, indistinct. Strange, you think, that the moon is full again. Has it really been that long? It hasn’t, some part of you thinks, but you keep that part far away.\n\n";
		drinkText3.splashText += "The noise from the bar distracts you, in part because there actually IS noise, as though the place is finally doing the business it needs to survive. Maybe they only do business at this time of the week, you think. Or this time of the night.\n\n";
		drinkText3.splashText += "Anthony is sitting at his usual table, and the bar IS more corwded than usual, but you still can’t really make anything out. It’s not exactly smoke-filled. Mist-filled? That doesn’t make any sense. A theme party, maybe? Break out the dry ice? But it’s not that thick.\n\n";
		drinkText3.splashText += "Focus, you say to yourself. There’s a perfectly rational explanation for everything. And you need to ask questions without being distracted.\n\n";
		drinkText3.splashText += "Anthony says nothing as you sit down, as beer appears before you without even ordering it. At least the service is good no matter how many people are in here.\n\n";
		drinkText3.splashText += "\"Anthony,\" you start, \"I need to ask you some questions.\"\n\n";
		drinkText3.splashText += "\"I know.\"\n\n";
		drinkText3.splashText += "\"Why does my head coach not know how to get to a game? Why does no one know? Surely you watch you r own games.\"\n\n";
		drinkText3.splashText += "\"Sure.\"\n\n";
		drinkText3.splashText += "\"So where do I go? Where do I go for the practices, for that matter? Where do I go to see any aspect of this game being played out?\"\n\n";
		drinkText3.splashText += "He shifts in his seat, drinks a beer, gets another. Drinks that. You sit patiently, which sounds like more work than it is; he finishes the second beer about two minutes after you last spoke. You just hope he remembers the questions.\n\n";
		drinkText3.splashText += "\"You go here,\" he says finally.\n\n";
		drinkText3.splashText += "\"Here?!\"\n\n";
		drinkText3.splashText += "\"This is where we all gather to watch the games. All the managers. The coaches don’t come; your head coach isn’t lying to you, she really doesn’t know. The coaches are the keepers of the practices. They’re the only ones allowed at those.\"\n\n";
		drinkText3.splashText += "He stops, and you realize the general noise of the place has stopped. He wasn’t speaking loudly, but … somehow you hope he wasn’t overheard.\n\n";
		drinkText3.splashText += "But then you don’t care.\n\n";
		drinkText3.splashText += "\"Why shouldn’t I know what’s going on here? Why shouldn’t I know where to see my own team play? Why shouldn’t I not be allowed to know the damn rules?\" You say it to Anthony, but you’re also saying it to anyone who’ll listen, to the shadows in the bar, to whoever is running things around here …\n\n";
		drinkText3.splashText += "Anthony just slouches over his beer. \"I agree. Your parents agreed. But I think you need to leave.\"\n\n";
		drinkText3.splashText += "All else is quiet now in the bar, as though everyone is waiting for a bar fight that’s been long coming. It’s intense. And the shadows seem to be deepening, growing …\n\n";
		drinkText3.splashText += "\"Why should I?\" you say, a statement of defiance.\n\n";
		drinkText3.splashText += "Anthony stands up, and he’s bigger than you ever would have thought, seeing him sitting hunched up over his beer. But he’s huge, and he’s strong, and he picks you up out of your seat like you’re nothing, moving you toward the door with almost no effort, and before you can really say anything else, you’re just outside. You turn back, but Anthony is already going back in. Or, rather, not so much going back, but being pulled back, and you see for the first time his face, lit more by even the shrouded moonlight than it ever was in the bar.\n\n";
		drinkText3.splashText += "It’s pale and scarred, as though burned in some pale fire, and his eyes seem grey, with fear etched around them in the crow’s feet that craw from the corners of his eyes halfway to his ears. He doesn’t look old, just … used up. Not in body, obviously, but somehow there’s only enough inner strength there to have gotten you out of this bar, and now you see him resigned to being pulled back, and you can’t imagine what hands might be capable of such a thing.\n\n";
		drinkText3.splashText += "As the doors close in your face, you stand, stunned, and almost believe you’re hearing the voices that seem to say, in sibilant whispers, to Anthony, \"You can’t leave yet … you haven’t paid.\"";
		allGmText.Add (drinkText3);

		// ID 19. The key does not match the field name's numbering, so this is the value other
		// code sees.
		drinkText4.splashPage = "NoDrinkText";
		drinkText4.splashTitle = "Office Visitor";
		drinkText4.splashText = "[how many drinks]";

		drinkText4.splashText += "\"How well did you know my parents?\" you ask before he can go on, and he just scowls down at the floor, face hidden by the hat.\n\n";
		drinkText4.splashText += "\"We were … friends,\" he says, and he doesn’t say this lightly—or that’s what you take his tone to mean. \"Things were getting … weird. Weirder. And so they asked me …\" He stops and pulls out a bottle from his jacket, twists off the top, and drinks.\n\n";
		drinkText4.splashText += "\"What did they ask you?\" you prod. \"Do you know what happened to them? What the heck is all this …?\"\n\n";
		drinkText4.splashText += "He looks you in the eye, his own eyes glinting in the meager office light. \"All this is about as screwy as it gets. I can’t tell you how anything works. I can’t even tell you how things worked in the past, or how we got to this godforsaken point.\"\n\n";
		drinkText4.splashText += "You feel exasperated. \"How did my parents know, then?\"\n\n";
		drinkText4.splashText += "\"They were here from the beginning.\" He leans in, close enough that you can tell by the alcohol on his breath he must’ve had several beers before he even arrived. \"Maybe they accidentally said something to you? Maybe accidentally left something lying around?\" \n\n";
		drinkText4.splashText += "[notebook status]";
		drinkText4.splashText += "\"I need to leave,\" he says abruptly.\n\n";
		drinkText4.splashText += "\"Wait! Why shouldn’t I know what’s going on here? Why shouldn’t I know where to see my own team play? Why shouldn’t I be allowed to know the damn rules? What happened to my parents?\" You say all this to Anthony, but you’re also saying it to anyone who’ll listen, to the shadows in the corners, to whoever is running things around here …\n\n";
		drinkText4.splashText += "Anthony just slouches. \"I agree. Your parents agreed. But I need to leave.\" He turns away, walks toward the door, heavy wet footsteps leaving prints on the wood floor. But then he stops. \"You see the games at the bar I was trying to get you to go to,\" he says over his shoulder. \"All the managers do. No one actually goes to the games but the players. And coaches are only allowed at the practices.\"\n\n";
		drinkText4.splashText += "Your head swirls with more questions. \"But …\"\n\n";
		drinkText4.splashText += "Anthony moves one hand slightly, but it’s enough to tell you to shut up, to stop asking questions. For now. He leaves, but you’ll get more out of him next time.\n\n";
		drinkText4.splashText += "And then there’s another knock on the door …\n\n";
		allGmText.Add (drinkText4);

		// HospitalText, the final page of the sequence.
		hospitalText.splashPage = "HospitalText";
		hospitalText.splashTitle = "In the Hospital";
		hospitalText.splashText = "You awaken to the machine keeping time with your fading dreams … \"in plenty of\" done as monotonous tones … \"in plenty of\" ... what? But it all goes away as the pain sets in, all over, desperate for your undivided attention. Even so, you notice the tubes, the bed, the small and strange antiseptic room around you. Great, you think. I’m in the hospital. But that’s better than dead.\n\n";
		hospitalText.splashText += "Still, it seems a strange hospital room … the machines are strange … lots of TV screens, all with graphs and charts … but all is a little foggy, so maybe you’re imagining some of it. Everything’s a shadow, but at least, you think as the world keeps going in and out around you, the shadows seem made of white light. Probably nurses, you think. Yes, kind, kind nurses …\n\n";
		hospitalText.splashText += "You drift off, and when you awaken you are in the dark, at night (you assume), only the cold glow of the screens around you, bathing you in amber and green, and the only shadows then are made of darkness, of death, and you can only hope the morning comes soon … You close your eyes, hoping for sleep, but then hear footsteps echoing in the hallway. It must be a visitor! That's good. Right? Right?\n\n";
		hospitalText.splashText += "\n\nEnd of Demo …\n\n";
		hospitalText.splashText += "Thank you for playing the demo/first half of <i>Manager</i>! Comments and queries are highly appreciated! Please contact us at contact@studio.example, on Twitter at @ExampleStudio, or through our Forums at http://forums.studio.example/ and let us know what you think of this Beta/Demo release.";

		// Added after all other entries, so the list now holds 21 items and this one's ID is 20.
		allGmText.Add (hospitalText);


		// CreateDirectory also creates any missing parent folders, so the whole
		// Manager/Initial/Tables chain exists before the write. Calling it on a folder that
		// already exists does nothing.
		if(!Directory.Exists(filePath))
		{
			Directory.CreateDirectory(filePath);
		}
		// The skeleton is an XML declaration plus an empty tblGameText root. Parsing it gives a
		// document whose root the entries can be appended to.
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>" + "\n";
		xmlDoc += "<tblGameText>" + "\n";
		xmlDoc += "</tblGameText>";

		// Counter that becomes each entry's ID. It is incremented after each append, so the IDs
		// run 0, 1, 2 and so on in list order.
		int i = 0;

		// Parsing the skeleton gives the same result as building an XDocument with an empty root
		// directly: one root element with no children yet.
		XDocument doc;
		// The StringReader only feeds the parse. Disposing it afterwards leaves the loaded
		// document intact.
		using (var stringReader = new System.IO.StringReader (xmlDoc)) {
			doc = XDocument.Load (stringReader);
		}

		// For the first entry this produces a GameText element with attributes ID 0 and splashPage
		// Opening, holding splashTitle and splashText children, appended under the root.
		foreach (clsGameText singleGmText in allGmText) {
			// A new element is made for each entry, so no element instance is shared between rows.
			XElement gmTextXML = new XElement ("GameText");
			gmTextXML.Add (new XAttribute ("ID", i));
			// The XAttribute constructor throws ArgumentNullException on a null value, so every
			// entry must have its splashPage set before this loop.
			gmTextXML.Add (new XAttribute ("splashPage", singleGmText.splashPage));		
			// Title and text are child elements, so their content is stored as escaped element
			// text and read back via Value with its paragraph breaks intact.
			gmTextXML.Add (new XElement ("splashTitle", singleGmText.splashTitle));
			gmTextXML.Add (new XElement ("splashText", singleGmText.splashText));
			// Finds the root by name on every pass. The name must match the skeleton's root
			// exactly, or the lookup returns null.
			doc.Element ("tblGameText").Add (gmTextXML);
			++i;
		}

		// ToString gives indented XML of the tree but leaves out the XML declaration the skeleton
		// carried, so the stored text begins at the root element.
		xmlDoc = doc.ToString ();

		// The encrypted result is Base64 text, so the file holds plain ASCII. A reader must call
		// decryptData before parsing, as DisplaySnippets does for its own file.
		xmlDoc = encryptData (xmlDoc);
		// WriteAllText replaces any existing file at this path with the new content.
		File.WriteAllText (filePath + "/xmltblGameText.xml", xmlDoc);
	}
	
	/// <summary>
	/// Unity calls this every frame, and the empty body does nothing.
	/// </summary>
	void Update () {
		
	}

	/// <summary>
	/// Reads the encrypted press-snippet table from the same folder, decrypts and parses it into
	/// clsPressSnip records, then logs them. Any missing file, bad Base64, wrong key or malformed
	/// record throws and stops the method.
	/// </summary>
	private void DisplaySnippets()
	{
		// ReadAllText throws if the file is missing. The file must hold Base64 text produced by
		// encryptData with the same key.
		string docCont = File.ReadAllText (filePath + "/xmltblPressSnip.xml");
		docCont = decryptData (docCont);

		// Filled in document order of the Press elements.
		List<clsPressSnip> lstPressSnip = new List<clsPressSnip>();
		XElement xmlDoc2;
		using (var stringReader = new System.IO.StringReader (docCont)) {
			// XElement.Load returns the root element itself, so the Descendants call below
			// searches beneath it at any depth.
			xmlDoc2 = XElement.Load (stringReader);
		}
		// Selects every Press element anywhere below the root. The query is lazy and runs when the
		// loop enumerates it.
		IEnumerable<XElement> allQtNodes = from Press in xmlDoc2.Descendants ("Press") select Press;

		foreach (XElement rec in allQtNodes) {

		clsPressSnip presnip = new clsPressSnip ();
			
			// Each Press element needs a pressName attribute plus weekNum and pressText children.
			// If any is absent, Attribute or Element returns null and reading Value throws
			// NullReferenceException, which ends the whole method.
			Debug.Log ("press name: " + rec.Attribute ("pressName").Value);
			// Convert.ToInt32 parses the element text, so a weekNum of 3 becomes 3. Non-numeric or
			// out-of-range text throws.
			presnip.weekNum = Convert.ToInt32 (rec.Element ("weekNum").Value);
			presnip.pressName = rec.Attribute ("pressName").Value;
			presnip.pressText = rec.Element ("pressText").Value;

			lstPressSnip.Add (presnip);
		}
		// The second pass logs the collected records after parsing finishes, so this output
		// appears only if every record parsed.
		Debug.Log("press snippet info");
		foreach (clsPressSnip x in lstPressSnip) {
			Debug.Log ("press name: " + x.pressName);
			Debug.Log ("weekNum: " + x.weekNum);
			Debug.Log ("press text: " + x.pressText);
		}
		Debug.Log("press snippet info ends");
	}	
	
	/// <summary>
	/// Encrypts with AES in ECB mode with PKCS7 padding, then Base64-encodes the result so it can
	/// be stored as text.
	/// </summary>
	public string encryptData(string toEncrypt){
		// The key is the UTF-8 bytes of this literal. Rijndael accepts 16, 24 or 32 byte keys, and
		// assigning Key throws otherwise. decryptData must use the same literal.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		// UTF-8 keeps the curly quotes and ellipses in the story text intact, and decryptData
		// decodes with UTF-8 as well.
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		// A fresh RijndaelManaged is created on each call, with the default 128-bit block size,
		// which is the AES block size.
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		// ECB uses no IV, so the key alone is enough for decryptData to reverse this.
		rDel.Mode = CipherMode.ECB;
		// PKCS7 always adds 1 to 16 bytes to reach a multiple of the 16-byte block. A 100-byte
		// input becomes 112 bytes, and a 32-byte input becomes 48.
		rDel.Padding = PaddingMode.PKCS7;
		// CreateEncryptor takes the Key, Mode and Padding set above, so those must be assigned
		// before this call.
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		// TransformFinalBlock processes the whole input in one call, including the padding.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray,0,toEncryptArray.Length);
		// Base64 turns every 3 bytes into 4 characters, so 112 ciphertext bytes become 152
		// characters.
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}
	
	/// <summary>
	/// Inverse of encryptData: it Base64-decodes the text, decrypts with the same key, mode and
	/// padding, and decodes the bytes as UTF-8.
	/// </summary>
	public string decryptData(string toDecrypt){
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		// Throws FormatException if the input is not valid Base64, for example a file holding
		// plain XML.
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		// Uses the same settings as encryptData. A mismatch in key, mode or padding breaks the
		// round trip.
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		// With a different key the padding check usually fails, and a CryptographicException is
		// thrown instead of a string being returned.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		// Returns the original string exactly when the input came from encryptData with this key.
		return UTF8Encoding.UTF8.GetString(resultArray);
	}	
	
}
