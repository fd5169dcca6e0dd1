/*
 * Picks a random line of dialogue for a unit and shows it in a bubble whose background is sized to
 * fit the text. Callers either pass a numeric category to GetSpeechBlurb, which hands off to one
 * private Formulate method, or call one of the public Formulate methods directly. Each Formulate
 * method draws an index with Random.Range and writes the matching string into SpeechBubbleText.
 * All but FormulateCaravanWonBlurb then call ResizeBubble, which reads the text's preferred size
 * and stretches this object's RectTransform to it plus padding. The text has to be set before
 * resizing, because the size is measured from whatever string the text component holds at that
 * moment.
 */
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Expects to sit on the bubble's background object, because both Awake and ResizeBubble take the
/// RectTransform from this same GameObject rather than from the text or the canvas.
/// </summary>
public class SpeechBubble : MonoBehaviour
{

    /// <summary>
    /// Every Formulate method writes its chosen line here, and ResizeBubble measures it. This class
    /// never assigns it, so it must be set from outside before any Formulate call; otherwise
    /// writing .text throws a NullReferenceException.
    /// </summary>
    public Text SpeechBubbleText;
    /// <summary>
    /// Cached background transform. ResizeBubble fetches it again on every call, so the value
    /// stored by Awake is only an initial fill and is overwritten before each use.
    /// </summary>
    RectTransform BackgroundRectTransform;
    public Canvas SpeechBubbleCanvas;
    /// <summary>
    /// Unity calls Awake once, when the object is first active. Here it only fills the cached
    /// RectTransform from the component on this GameObject.
    /// </summary>
    void Awake() 
    {
        BackgroundRectTransform = this.GetComponent<RectTransform>();
    }





    /// <summary>
    /// Maps a numeric category to one of the private Formulate methods. The handled codes are
    /// sparse: 0–2, 11–15, 20–22 and 100. Any other value, such as 3, 16 or -1, matches no case and
    /// returns with the text and the bubble size unchanged. The public Formulate methods (caravan,
    /// pursuit, gates, governor and the others) are not reachable through this switch and must be
    /// called directly by whoever needs them.
    /// </summary>
    public void GetSpeechBlurb(int _type)
    {
        // No default branch: an unhandled code produces no text, so the bubble keeps showing
        // whatever line it held before.
        switch(_type)
        {
            case 0: FormulateAttackBlurb(); break;
            case 1: FormulateAttackHumanShieldBlurb(); break;
            case 2: FormulateScaredBlurb(); break;
            case 11: FormulateRetreatBlurb(); break;
            case 12: FormulateRetreatReactionBlurb(); break;
            case 13: FormulateHarshLanguageBlurb(); break;
            case 14: FormulateTauntBlurb(); break;
            case 15: FormulateSuicideBlurb(); break;
            case 20: FormulateTribalBlurb(); break;
            case 21: FormulateSoldierBlurb(); break;
            case 22: FormulateVillagerBlurb(); break;

            // The only code above 22, kept apart from the others; it selects the three artillery
            // lines.
            case 100: FormulateArtilleryBlurb(); break;
        }
    }

    /// <summary>
    /// Sets the background's sizeDelta to the text's preferred width and height, each increased by
    /// 8 × _amount. With _amount 2.0 the bubble gains 16 units on each axis, so text preferring 120
    /// × 30 yields 136 × 46. With 3.0 it gains 24, giving 144 × 54. sizeDelta equals the rect's
    /// real size only when its anchors coincide; with stretched anchors the same amount is added to
    /// the anchored area instead.
    /// </summary>
    void ResizeBubble(float _amount)
    {
        // Fetching the component here means resizing still finds the transform even if Awake has
        // not run yet, for example when this is called on an object that has never been active.
        BackgroundRectTransform = this.GetComponent<RectTransform>();
        // Base padding unit, added once to the total width and once to the total height rather
        // than per side; the caller's factor scales it.
        float _padding = 8;
        // preferredWidth and preferredHeight are computed from the text currently assigned, so
        // this only gives the right size after the caller has set .text. A string containing \n
        // counts as two lines, which raises the preferred height and takes the width of the longer
        // line.
        Vector2 _sizeVector = new Vector2(SpeechBubbleText.preferredWidth + (_padding * _amount), SpeechBubbleText.preferredHeight + (_padding * _amount));
        // Writes both axes at once, replacing any earlier size completely, so a short line after a
        // long one shrinks the bubble back down.
        BackgroundRectTransform.sizeDelta = _sizeVector;

    }

    /// <summary>
    /// Used for category 0. Chooses one of 97 attack lines, writes it, and fits the bubble to it
    /// with padding factor 2.0.
    /// </summary>
    void FormulateAttackBlurb()
    {
        // UnityEngine.Random is the class used here, because System is not imported. Its integer
        // overload excludes the upper bound, so this yields 0–96, exactly the 97 case labels
        // below. Adding a line means adding case 97 and raising the bound to 98; otherwise the new
        // case is never drawn.
        int _lineNum = Random.Range(0,97);

        // Every value the draw can produce has a case, so one assignment always happens and no
        // default is needed.
        switch (_lineNum)
        {

            case 0: 
            {
                // The embedded \n splits this into two lines, so ResizeBubble sizes for two lines
                // of height and the width of the longer half.
                SpeechBubbleText.text = "I got a generous helping of pain \nfor you right here!";
            } break;
            case 1: 
            {
                SpeechBubbleText.text = "You're a real scumbag, you know that?";
            } break;
            case 2: 
            {
                SpeechBubbleText.text = "Why don't you just piss off?";
            } break;
              case 3: 
            {
                SpeechBubbleText.text = "Die a slow death, you scum-sucking pig!";
            } break;
            case 4: 
            {
                SpeechBubbleText.text = "How'd you like that?!";
            } break;
              case 5: 
            {
                SpeechBubbleText.text = "I'm going to eat your face!";
            } break;
            case 6: 
            {
                SpeechBubbleText.text = "You're going down, man!";
            } break;
              case 7: 
            {
                // Another two-line entry; the break keeps the bubble narrower than the single-line
                // length would make it.
                SpeechBubbleText.text = "Hey there princess, you're in real \ntrouble now!";
            } break;
            case 8: 
            {
                SpeechBubbleText.text = "I'll eat your family!";
            } break;
                case 9: 
            {
                SpeechBubbleText.text = "I'll bury you in the ground!";
            } break;

            case 10:
            {
                SpeechBubbleText.text = "You're dead, amigo!";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Just piss off!";
            } break;
            case 12:
            {
                SpeechBubbleText.text = "Pick a god and pray!";
            } break;
            case 13:
            {
                SpeechBubbleText.text = "I'll send you back to your ancestors!";
            } break;
            case 14:
            {
                SpeechBubbleText.text = "I can't lose!";
            } break;
            case 15:
            {
                SpeechBubbleText.text = "Mercy is bullshit!";
            } break;

            case 16:
            {
                SpeechBubbleText.text = "How do you like me now?!";
            } break;

            case 17:
            {
                SpeechBubbleText.text = "Think you can take me?!";
            } break;

            case 18: 
            {
                SpeechBubbleText.text = "Burn, baby, burn!";
            } break;
         
            case 19:
            {
                SpeechBubbleText.text = "You like that!?";
            } break;

            case 20:
            {
                SpeechBubbleText.text = "I bring you despair! Hope you like it!";
            } break;

            case 21:
            {
                SpeechBubbleText.text = "I'll crush you!";
            } break;

            case 22:
            {
                SpeechBubbleText.text = "I'll kick your ass!";
            } break;

            case 23:
            {
                SpeechBubbleText.text = "Shit, you're ugly...";
            } break;

            case 24: 
            {
                 SpeechBubbleText.text = "I'm drunk!" ;
            } break;

            case 25: 
            {
                 SpeechBubbleText.text = "Having fun yet?!" ;
            } break;

            case 26:
            {
                 SpeechBubbleText.text = "I'll kill your ass twice!" ;
            } break;

            case 27:
            {
                 SpeechBubbleText.text = "I'll send you on the road to hell!" ;
            } break;

            case 28:
            {
                 SpeechBubbleText.text = "This place will be your grave!" ;
            } break;

            case 29:
            {
                 SpeechBubbleText.text = "I'm the best." ;
            } break;

            case 30:
            {
                 SpeechBubbleText.text = "I'm a beast!" ;
            } break;

            case 31:
            {
                 SpeechBubbleText.text = "You inbred son of a bitch!" ;
            } break;

            case 32:
            {
                 SpeechBubbleText.text = "I never miss!" ;
            } break;
          
            case 33:
            {
                 SpeechBubbleText.text = "Oh. Pardon me." ;
            } break;
  

            case 34:
            {
                 SpeechBubbleText.text = "You ain't so tough." ;
            } break;
  

            case 35:
            {
                 SpeechBubbleText.text = "Meet the reaper!" ;
            } break;
  

            case 36:
            {
                 SpeechBubbleText.text = "I'm gonna take a bite out of your liver!" ;
            } break;
  

            case 37:
            {
                 SpeechBubbleText.text = "I'll take your life!" ;
            } break;
  

            case 38:
            {
                 SpeechBubbleText.text = "Don't make me bust you up, man!" ;
            } break;
  

            case 39:
            {
                 SpeechBubbleText.text = "Suck on this!" ;
            } break;
  

            case 40:
            {
                 SpeechBubbleText.text = "Take it!" ;
            } break;
  

            case 41:
            {
                 SpeechBubbleText.text = "Wanna die, friend?" ;
            } break;
  

            case 42:
            {
                 SpeechBubbleText.text = "I'm going to send you to hell!" ;
            } break;

              case 43:
            {
                 SpeechBubbleText.text = "This is going to be fun." ;
            } break;

              case 44:
            {
                 SpeechBubbleText.text = "They call me the messenger of death!" ;
            } break;

              case 45:
            {
                 SpeechBubbleText.text = "You pushed me too far this time!" ;
            } break;

            case 46:
            {
                 SpeechBubbleText.text = "I'll crush you up and snort you!" ;
            } break;

            case 47:
            {
                 SpeechBubbleText.text = "I'm going to dance on your grave!" ;
            } break;

            case 48:
            {
                 SpeechBubbleText.text = "Die, shithead!" ;
            } break;

            case 49:
            {
                 SpeechBubbleText.text = "Guess who's gonna die today?!" ;
            } break;

              case 50:
            {
                 SpeechBubbleText.text = "I can take this scumbag now!" ;
            } break;

              case 51:
            {
                 SpeechBubbleText.text = "I've been training all my life for this!" ;
            } break;

              case 52:
            {
                 SpeechBubbleText.text = "Born to kill!" ;
            } break;

              case 53:
            {
                 SpeechBubbleText.text = "What're you looking at, sugar-tits?" ;
            } break;

              case 54:
            {
                 SpeechBubbleText.text = "Night, night sweetheart!" ;
            } break;

                case 55:
            {
                 SpeechBubbleText.text = "You're a lump of shit!" ;
            } break;

              case 56:
            {
                 SpeechBubbleText.text = "Come at me, lard ass!" ;
            } break;

              case 57:
            {
                 SpeechBubbleText.text = "You piece of garbage!" ;
            } break;

                case 58:
            {
                 SpeechBubbleText.text = "You're dead, asswipe!" ;
            } break;

                case 59:
            {
                 SpeechBubbleText.text = "What now you piece of filth!?" ;
            } break;

                case 60:
            {
                 SpeechBubbleText.text = "I hate you!" ;
            } break;

                case 61:
            {
                 SpeechBubbleText.text = "I'm a goddamned piss-tank!" ;
            } break;

                case 62:
            {
                 SpeechBubbleText.text = "I'm a heart breaker and a life taker!" ;
            } break;

                case 63:
            {
                 SpeechBubbleText.text = "You're dead meat, pal!" ;
            } break;

                case 64:
            {
                 SpeechBubbleText.text = "I'm sending you to hell!" ;
            } break;

                case 65:
            {
                 SpeechBubbleText.text = "You belong in the ground!" ;
            } break;

                case 66:
            {
                 SpeechBubbleText.text = "I'll piss on your corpse!" ;
            } break;

                case 67:
            {
                 SpeechBubbleText.text = "I'm gonna take a giant shit on you!" ;
            } break;

                case 68:
            {
                 SpeechBubbleText.text = "I wanna choke the life out of you!" ;
            } break;

                case 69:
            {
                 SpeechBubbleText.text = "Gore!" ;
            } break;

                case 70:
            {
                 SpeechBubbleText.text = "Welcome to hell!" ;
            } break;

                case 71:
            {
                 SpeechBubbleText.text = "Hey there, shit-for-brains!" ;
            } break;

                case 72:
            {
                 SpeechBubbleText.text = "Are you ready to see the white light?" ;
            } break;

                case 73:
            {
                 SpeechBubbleText.text = "They'll write songs about me!" ;
            } break;

                case 74:
            {
                 SpeechBubbleText.text = "I'm a warrior poet!" ;
            } break;

                case 75:
            {
                 SpeechBubbleText.text = "Let's dance!" ;
            } break;

                case 76:
            {
                 SpeechBubbleText.text = "Goddamn, I'm gorgeous!" ;
            } break;

                case 77:
            {
                 SpeechBubbleText.text = "I hope this hurts!" ;
            } break;

                case 78:
            {
                 SpeechBubbleText.text = "It's time to die, you silly goose!" ;
            } break;

                case 79:
            {
                 SpeechBubbleText.text = "Whoopsie-daisies!" ;
            } break;

                case 80:
            {
                 SpeechBubbleText.text = "Never trust a junkie!" ;
            } break;

                case 81:
            {
                 SpeechBubbleText.text = "Dead man walking!" ;
            } break;

                case 82:
            {
                 SpeechBubbleText.text = "You're going to die now!" ;
            } break;

                case 83:
            {
                 SpeechBubbleText.text = "Night-night, shithead!" ;
            } break;

                case 84:
            {
                 SpeechBubbleText.text = "Smell that? It's dead meat!" ;
            } break;

                case 85:
            {
                 SpeechBubbleText.text = "I'm going to cook you and eat you!" ;
            } break;

                case 86:
            {
                 SpeechBubbleText.text = "I'm the best!" ;
            } break;

                case 87:
            {
                 SpeechBubbleText.text = "I'm going to wreck you!" ;
            } break;

                case 88:
            {
                 SpeechBubbleText.text = "I'm going to hurt you real bad!" ;
            } break;

                case 89:
            {
                 SpeechBubbleText.text = "Don't make me angry!" ;
            } break;

                case 90:
            {
                 SpeechBubbleText.text = "Sleep tight, sucker!" ;
            } break;

                case 91:
            {
                 SpeechBubbleText.text = "Let's rock and roll!" ;
            } break;

                case 92:
            {
                 SpeechBubbleText.text = "Mess with the best, die with the rest!" ;
            } break;

                case 93:
            {
                 SpeechBubbleText.text = "You think you can take me?!" ;
            } break;

                case 94:
            {
                 SpeechBubbleText.text = "Your ass is grass!" ;
            } break;

                case 95:
            {
                 SpeechBubbleText.text = "You're gonna die, buddy!" ;
            } break;

                case 96:
            {
                 SpeechBubbleText.text = "I'm crazier than a shit-house rat!" ;
            } break;

        }

        // Runs after the switch so the measured size belongs to the newly chosen line. Factor 2.0
        // adds 16 units to each axis.
        ResizeBubble(2.0f);

    }

    /// <summary>
    /// Used for category 1. Picks one of 12 lines; the same draw-then-resize pattern as the attack
    /// lines.
    /// </summary>
    void FormulateAttackHumanShieldBlurb()
    {
        // Range(0,12) gives 0–11, one value per case label below, each with probability 1/12.
        int _lineNum = Random.Range(0,12);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Human shields are losers!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "I don't give a damn if you're innocent!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Clear the human shields!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "They're using human shields!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "You wimp!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "I'm sorry about this!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "So sorry!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Sorry, no choice!";
            } break;
               case 8:
            {
                // A long single-line entry, so with no \n the width comes from the whole sentence
                // on one line.
                SpeechBubbleText.text = "If there's one thing I hate in this world, it's a human shield!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "Piss off, human shield!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "Human shield?! Try human shit!";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Forgive me!";
            } break;

        }

        // Padding factor 2.0, the same as every method reached through GetSpeechBlurb.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 11. Picks one of 12 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateRetreatBlurb()
    {
        // Range(0,12) gives 0–11, matching the twelve cases.
        int _lineNum = Random.Range(0,12);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Well. That's me gone...";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Die for my honor!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "I'm out of here!";
            } break;
               case 3:
            {
                // Contains \n, so this is one of the two-line entries and gets a taller bubble.
                SpeechBubbleText.text = "Unfortunately, I must retire \nfrom the field of battle...";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "So sorry, got to go!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "I'm sorry about this!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "You guys got this!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Sorry, no choice!";
            } break;
               case 8:
            {
                // Also split with \n; the bubble width follows the longer of its two lines.
                SpeechBubbleText.text = "If you can't stand the heat, \nget out of the kitchen!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "I shall be taking my leave now.";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "I have pressing matters elsewhere.";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Bye now!";
            } break;

        }

        // Resize must follow the assignment; calling it first would size the bubble for the
        // previous line.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 12. Picks one of 12 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateRetreatReactionBlurb()
    {
        // Range(0,12) gives 0–11, covering cases 0 through 11 with none left over.
        int _lineNum = Random.Range(0,12);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "What a scumbag...";
            } break;
                case 1:
            {
                SpeechBubbleText.text = "Piece of shit!";
            } break;
                case 2:
            {
                SpeechBubbleText.text = "Asshole!";
            } break;
                case 3:
            {
                SpeechBubbleText.text = "Guess we're fending for ourselves here...";
            } break;
                case 4:
            {
                SpeechBubbleText.text = "Fucking asshole!";
            } break;
                case 5:
            {
                SpeechBubbleText.text = "What a dickhead!";
            } break;
                case 6:
            {
                SpeechBubbleText.text = "We're left here to die!";
            } break;
                case 7:
            {
                SpeechBubbleText.text = "Some leader...";
            } break;
                case 8:
            {
                SpeechBubbleText.text = "I sure feel inspired now...";
            } break;
                case 9:
            {
                SpeechBubbleText.text = "My morale has never been higher...";
            } break;
                case 10:
            {
                SpeechBubbleText.text = "Dumb motherfucker.";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Goddamn coward!";
            } break;
        }

        // Factor 2.0 adds 16 units to each axis of the measured text.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 2. Picks one of 22 lines, the second largest pool after the attack lines.
    /// </summary>
    void FormulateScaredBlurb()
    {
        // Range(0,22) gives 0–21, matching the 22 case labels; a new line needs both a case 22 and
        // a bound of 23.
        int _lineNum = Random.Range(0,22);


        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "I'm sorry!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Oh shit...";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "I don't want to do this anymore...";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "I'm so fucked...";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "Not good, not good at all...";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "I'm gonna shit my pants!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Please, just go easy on me...";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "*Sobs*";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Please god, no...";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "I don't deserve to go out like this...";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "No, no, no, no....";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Forgive me!";
            } break;

            case 12:
            {
                SpeechBubbleText.text = "Why me?!";
            } break;

            case 13:
            {
                SpeechBubbleText.text = "I was just following orders!";
            } break;

            case 14:
            {
                SpeechBubbleText.text = "Please! Don't hurt me!";
            } break;

            case 15: 
            {
                SpeechBubbleText.text = "Outnumbered! Oh god, no...";
            } break;

            case 16: 
            {
                SpeechBubbleText.text = "I'm too young to die!";
            } break;

            case 17: 
            {
                SpeechBubbleText.text = "Come on! DOn't do me like this!";
            } break;

            case 18: 
            {
                SpeechBubbleText.text = "Piss on all y'all!";
            } break;

            case 19: 
            {
                SpeechBubbleText.text = "I'm shitting bricks here!";
            } break;

            case 20: 
            {
                SpeechBubbleText.text = "Maybe we got off on the wrong foot?";
            } break;

            case 21: 
            {
                SpeechBubbleText.text = "I just want to live!";
            } break;

        }

        // Same factor 2.0 resize as the other category-driven methods.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 20. Picks one of 21 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateTribalBlurb()
    {
         // Range(0,21) gives 0–20, one per case.
         int _lineNum = Random.Range(0,21);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Dig outsider's mother up, kill her again!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Find outsider's families, eat hearts!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Drink outsider blood, taste good!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "Piss on outsider's corpse!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "Bathe in outsider's blood!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "Kill kill outsider!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Eat outsider tonight!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Eat outsider heart!";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Pain for all outsiders!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "Crush outsider's bones, snort them!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "Bury outsider in the sand!";
            } break;
 
            case 11:
            {
                SpeechBubbleText.text = "Kill all outsiders!";
            } break;
            case 12:
            {
                SpeechBubbleText.text = "The gods favor me today!";
            } break;
            case 13:
            {
                SpeechBubbleText.text = "Send outsider back to ancestors!";
            } break;
            case 14:
            {
                SpeechBubbleText.text = "Stab gore eat outsider's eyes!";
            } break;
            case 15:
            {
                SpeechBubbleText.text = "No mercy!";
            } break;

            case 16:
            {
                SpeechBubbleText.text = "We are blessed today!";
            } break;

            case 17:
            {
                SpeechBubbleText.text = "Kill the outsiders!";
            } break;

            case 18: 
            {
                SpeechBubbleText.text = "More blood for the sand!";
            } break;
         
            case 19:
            {
                SpeechBubbleText.text = "Cook outsider on fire tonight!";
            } break;

            case 20:
            {
                SpeechBubbleText.text = "Claim skull for collection!";
            } break;

        }

        // Runs once per call regardless of which case was taken.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 21. Picks one of 21 lines; one of them is built at runtime rather than
    /// fixed.
    /// </summary>
    void FormulateSoldierBlurb()
    {
        // Range(0,21) gives 0–20, covering all 21 case labels.
        int _lineNum = Random.Range(0,21);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Aim low boys!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Maintain dispersion!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Eliminate the raiders!";
            } break;
               case 3:
            {
                // Concatenates GameText.newGovernmentalAuthority as it stands when this case runs,
                // so the bubble shows whatever value it holds then and is sized to the full joined
                // string.
                SpeechBubbleText.text = "For the " + GameText.newGovernmentalAuthority + "!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "Victory or death!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "Hit 'em where hurts!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Join us or die!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Let's roll!";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Hokahey! Today is a good day to die!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "Pick your targets smartly!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "Hit these maggots hard!";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Hit 'em hard!";
            } break;

            case 12:
            {
                SpeechBubbleText.text = "We got you by the short and curlies now!";
            } break;

            case 13:
            {
                SpeechBubbleText.text = "You should have surrendered when you had the chance!";
            } break;

                 case 14:
            {
                SpeechBubbleText.text = "You raiders are a relic of the past!";
            } break;
                 case 15:
            {
                SpeechBubbleText.text = "All raiders will perish!";
            } break;
                 case 16:
            {
                SpeechBubbleText.text = "All raiders belong in the dustbin of history!";
            } break;
                 case 17:
            {
                SpeechBubbleText.text = "Stay strong, soldiers!";
            } break;
                 case 18:
            {
                SpeechBubbleText.text = "You're going down!";
            } break;
                 case 19:
            {
                SpeechBubbleText.text = "Surrender now!";
            } break;
                 case 20:
            {
                SpeechBubbleText.text = "Let 'em have it!";
            } break;

        }

        // Measuring happens after the concatenation above, so a long value from GameText widens
        // the bubble accordingly.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 22. Picks one of 11 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateVillagerBlurb()
    {
        // Range(0,11) gives 0–10, matching cases 0 through 10.
        int _lineNum = Random.Range(0,11);

        switch (_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Freedom!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Stop preying on us, you sons of bitches!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Let us live our lives in peace!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "Down with all raiders!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "Leave us alone you assholes!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "We want just to live free!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Go find someone else to pick on!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Leave us be!";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Go away you shitheads!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "Get lost you raider scum!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "Rise up and fight!";
            } break;
        }

        // Factor 2.0, 16 extra units per axis.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 13. Picks one of 16 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateHarshLanguageBlurb()
    {
        // Range(0,16) gives 0–15, one per case label.
        int _lineNum = Random.Range(0,16);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Eat shit and die!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Suck it, scumbag!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Get bent, looser!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "Screw you, asshole!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "Eat a bag of dicks!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "Piss off and die!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Is that your face or does your ass have teeth?!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Eat shit, looser!";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Go screw, asshole!";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "You're a shithead!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "You're a dickhead!";
            } break;

            case 11:
            {
                SpeechBubbleText.text = "Eat my ass!";
            } break;

            case 12:
            {
                SpeechBubbleText.text = "Hey shithead, over here!";
            } break;

            case 13:
            {
                SpeechBubbleText.text = "Choke on this, asshole!";
            } break;

            case 14:
            {
                SpeechBubbleText.text = "Shit, you're even uglier than me!";
            } break;

            case 15: 
            {
                SpeechBubbleText.text = "Go chuck rocks, crumb bum!";
            } break;

        }

        // Resize after the switch, as in every category method.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 100, the highest code GetSpeechBlurb accepts. Picks one of three fixed
    /// strings.
    /// </summary>
    void FormulateArtilleryBlurb()
    {
        // Range(0,3) gives 0, 1 or 2, each with probability 1/3.
        int _lineNum = Random.Range(0,3);

        switch(_lineNum)
        {

            case 0:
            {
                // The grid figures are fixed text in the string; nothing in this class computes or
                // checks them.
                SpeechBubbleText.text = "Zap the motherfuckers at grid 3-6-2-5-0-4!";

            } break;

            case 1:
            {
                SpeechBubbleText.text = "Fire mission! Grid 6-6-5-5-2-4!";

            } break;
            case 2:
            {
                SpeechBubbleText.text = "Hit 'em at grid 6-6-5-5-2-4!";

            } break;

        }

        // Factor 2.0 adds 16 units per axis.
        ResizeBubble(2.0f);
    }

    /// <summary>
    /// Used for category 14. Picks one of 9 lines and resizes with factor 2.0.
    /// </summary>
    void FormulateTauntBlurb()
    {
        // Range(0,9) gives 0–8, matching the nine cases.
        int _lineNum = Random.Range(0,9);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Hey dickwads! Over here!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Come at me!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "You're all a bunch of pussies!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "Hey shitheads! Hit me!";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "You're all a bunch of dumb shits!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "You idiots couldn't hit me if you tried!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Over here!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Hey assholes! I'm lonely over here!";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "Your mother's box!";
            } break;
        }

        // Same resize step and factor as the other category methods.
        ResizeBubble(2.0f);

      
    }

       /// <summary>
       /// Used for category 15. Picks one of 4 lines and resizes with factor 2.0.
       /// </summary>
       void FormulateSuicideBlurb()
    {
        // Range(0,4) gives 0–3, each with probability 1/4.
        int _lineNum = Random.Range(0,4);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Fuck this world!";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Ain't life a bitch?!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Fuck life!";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "I'm gonna see god now!";
            } break;
        }

        // The size is measured from the line just written.
        ResizeBubble(2.0f);

      
    }

    /// <summary>
    /// Public and not routed through GetSpeechBlurb, so callers invoke it directly. Picks one of 11
    /// lines and resizes with the larger factor 3.0, which adds 24 units per axis instead of 16.
    /// </summary>
    public void FormulateCaravanBlurb()
    {
        // Range(0,11) gives 0–10, covering the eleven cases.
        int _lineNum = Random.Range(0,11);

        switch(_lineNum)
        {
            case 0:
            {
                SpeechBubbleText.text = "Oh shit...";
            } break;
               case 1:
            {
                SpeechBubbleText.text = "Aieeee! Raiders!";
            } break;
               case 2:
            {
                SpeechBubbleText.text = "Uh. Let's get out of here...";
            } break;
               case 3:
            {
                SpeechBubbleText.text = "Scatter, scatter, scatter...";
            } break;
               case 4:
            {
                SpeechBubbleText.text = "We don't want any trouble!";
            } break;
               case 5:
            {
                SpeechBubbleText.text = "Leave us alone!";
            } break;
               case 6:
            {
                SpeechBubbleText.text = "Raiders on the horizon!";
            } break;
               case 7:
            {
                SpeechBubbleText.text = "Oh, great.";
            } break;
               case 8:
            {
                SpeechBubbleText.text = "This is not good. Not good at all...";
            } break;
                 case 9:
            {
                SpeechBubbleText.text = "Raiders ahoy!";
            } break;
                  case 10:
            {
                SpeechBubbleText.text = "How about we avoid the raiders this time?";
            } break;
        }

        // Factor 3.0, the value shared by every public Formulate method that resizes.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Picks one of 11 lines; the cases below use plain case/break instead
    /// of braced blocks, which behaves the same.
    /// </summary>
    public void FormulateRegulatorPursuitBlurb()
    {
        // Range(0, 11) gives 0–10, matching the eleven labels.
        int _lineNum = Random.Range(0, 11);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "Yeah! I see them!";
                break;
            case 1:
                SpeechBubbleText.text = "Let's kill these bastards!";
                break;
            case 2:
                SpeechBubbleText.text = "Game on, fellas!";
                break;
            case 3:
                SpeechBubbleText.text = "Time to die, raider scum!";
                break;
            case 4:
                SpeechBubbleText.text = "There they are! After them!";
                break;
            case 5:
                SpeechBubbleText.text = "Let's kick some asses!";
                    break;
            case 6:
                SpeechBubbleText.text = "Raiders on the horizon!";
                    break;
            case 7:
                SpeechBubbleText.text = "Just the shitheads we were looking for...";
                    break;
            case 8:
                SpeechBubbleText.text = "Let's kill some raiders, boys!";
                    break;
            case 9:
                SpeechBubbleText.text = "We're the law around here!";
                break;
            case 10:
                SpeechBubbleText.text = "Better run, you flea-bitten shit-stains!";
                break;
        }

        // Factor 3.0: text preferring 100 × 20 becomes 124 × 44.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Picks one of five lines, two of which include
    /// GameText.newGovernmentalAuthority.
    /// </summary>
    public void FormulateExpeditionPursuitBlurb()
    {
        // Range(0, 5) gives 0–4, matching cases 0 through 4.
        int _lineNum = Random.Range(0, 5);

        switch(_lineNum)
        {
            case 0:
                // Built at call time from GameText, so the bubble width depends on that value's
                // length.
                SpeechBubbleText.text = "Halt in the name of the " + GameText.newGovernmentalAuthority + "!";
                break;
            case 1:
                // Also concatenated at call time; the resize below measures the joined string.
                SpeechBubbleText.text = "We are here in the name of the " + GameText.newGovernmentalAuthority + "!";
                break;
            case 2:
                SpeechBubbleText.text = "We have come to bring civilization to these lands!";
                break;
            case 3:
                SpeechBubbleText.text = "Time to die, raider scum!";
                break;
            case 4:
                SpeechBubbleText.text = "There they are! After them!";
                break;
        }

        // Resize with factor 3.0 after the text is final.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Chooses between just two lines.
    /// </summary>
    public void FormulateRaiderPursuitBlurb()
    {
        // Range(0, 2) gives only 0 or 1, each with probability 1/2.
        int _lineNum = Random.Range(0, 2);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "There they are! Kill them!";
                break;
            case 1:
                SpeechBubbleText.text = "Let's kill these bastards!";
                break;
        }

        // Factor 3.0, 24 extra units per axis.
        ResizeBubble(3.0f);
    }


    /// <summary>
    /// Public, called directly. Picks one of nine lines and resizes with factor 3.0.
    /// </summary>
    public void FormulateHostileRetreatBlurb()
    {
        // Range(0, 9) gives 0–8, covering all nine cases.
        int _lineNum = Random.Range(0, 9);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "All right! Let's pack it in fellas.";
                break;
            case 1:
                SpeechBubbleText.text = "Thirsty work, this. Let's head back.";
                break;
            case 2:
                SpeechBubbleText.text = "I know I could use a cold one. Let's go home.";
                break;
            case 3:
                SpeechBubbleText.text = "It's been a long day. Homeward bound!";
                break;
            case 4:
                SpeechBubbleText.text = "That's a wrap! Let's make tracks.";
                break;
            case 5:
                SpeechBubbleText.text = "It's beer-o-clock, people! Let's go home!";
                break;
            case 6:
                SpeechBubbleText.text = "All right! Time to get pissed!";
                break;
            case 7:
                SpeechBubbleText.text = "Heck of a job, everyone! Let's get out of here!";
                break;
            case 8:
                SpeechBubbleText.text = "Well, time to fuck off...";
                break;
        }

        // The size is taken from the line just written.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Picks one of five lines and resizes with factor 3.0.
    /// </summary>
    public void FormulateHostileAtGatesBlurb()
    {
        // Range(0, 5) gives 0–4, one per case.
        int _lineNum = Random.Range(0, 5);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "We're here. Open the gates!";
                break;
            case 1:
                SpeechBubbleText.text = "Hey! It's us! Let us in.";
                break;
            case 2:
                SpeechBubbleText.text = "Open up! We're back.";
                break;
            case 3:
                SpeechBubbleText.text = "Hey guys! How long do we have to sit out here?";
                break;
            case 4:
                SpeechBubbleText.text = "Let us in please.";
                break;
        }

        // Factor 3.0, the same as the other public methods.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Picks one of five lines and resizes with factor 3.0.
    /// </summary>
    public void FormulateFellowRaidersBlurb()
    {
        // Range(0, 5) gives 0–4, matching the five cases.
        int _lineNum = Random.Range(0, 5);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "Stay out of our way.";
                break;
            case 1:
                SpeechBubbleText.text = "Best not mess with us.";
                break;
            case 2:
                SpeechBubbleText.text = "Don't worry, there's plenty to go around.";
                break;
            case 3:
                SpeechBubbleText.text = "Don't fuck with us.";
                break;
            case 4:
                SpeechBubbleText.text = "Alway nice to see a friendly face.";
                break;
        }

        // Resize after assignment, as everywhere else.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Picks one of four lines and resizes with factor 3.0.
    /// </summary>
    public void FormulateChargeBlurb()
    {
        // Range(0, 4) gives 0–3, each with probability 1/4.
        int _lineNum = Random.Range(0, 4);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "Chaaaarge!";
                break;
            case 1:
                SpeechBubbleText.text = "Light it up! Yeehaw!";
                break;
            case 2:
                SpeechBubbleText.text = "Let's go kill something, boys!";
                break;
            case 3:
                SpeechBubbleText.text = "Kill! Kill! Kill!";
                break;
        }

        // Factor 3.0, 24 extra units per axis.
        ResizeBubble(3.0f);
    }

    /// <summary>
    /// Public, called directly. Sets one fixed line with no random draw and without calling
    /// ResizeBubble, so the background keeps whatever size the previous call gave it.
    /// </summary>
    public void FormulateCaravanWonBlurb()
    {
        SpeechBubbleText.text = "Holy shit. We won. Let's get out of here!";
    }

    /// <summary>
    /// Public, called directly. Picks one of seven lines and resizes with factor 3.0.
    /// </summary>
    public void FormulateGovernorBlurb()
    {
        // Range(0, 7) gives 0–6, covering all seven cases.
        int _lineNum = Random.Range(0, 7);

        switch(_lineNum)
        {
            case 0:
                SpeechBubbleText.text = "Make way for the governor!";
                break;
            case 1:
                SpeechBubbleText.text = "It's the governor! Make room!";
                break;
            case 2:
                SpeechBubbleText.text = "Make room for the governor!";
                break;
            case 3:
                SpeechBubbleText.text = "Don't get in the way of the governor!";
                break;
            case 4:
                SpeechBubbleText.text = "Clear the road! Clear the road!";
                break;
            case 5:
                SpeechBubbleText.text = "Holy shit! It's the governor!";
                break;
            case 6:
                SpeechBubbleText.text = "The governor! Clear the goddamned road!";
                break;
        }

        // Factor 3.0: the bubble ends up 24 units wider and taller than the chosen line's
        // preferred size.
        ResizeBubble(3.0f);
    }
}
