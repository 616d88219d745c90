/*
 * Parses one script line of the form time, type, ID and mode token into a checked timed action,
 * and rejects a bad line by throwing Exception with a message. The constructor splits the line and
 * maps its words to enums, then passes the parts to initTimedAction, which stores them and runs
 * range and syntax checks for each type. Clause state is static and shared by every instance:
 * statTS tracks sense if blocks, two counters hold the open callback IDs, and a list-based stack
 * holds open state, exp and analogread clauses, which pushINES, setElseINES and setEndINES
 * maintain. Because of that shared state, lines must be built in script order, and clearINES must
 * be called between scripts. ToString turns an action back into a padded text row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace CalroDor
{
     /// <summary>
     /// Each instance holds one parsed line. The if/else checks read and write the static clause
     /// state below, so instances must be created in the order the script lists them.
     /// </summary>
     public class timedAction
     {

          string comment;                           // any tokens after the first four
          /// <summary>
          /// Stays MinValue when the line had fewer than four tokens, because the constructor
          /// returns before parsing.
          /// </summary>
          TimeSpan ts = TimeSpan.MinValue;          // event offset from start.

          /// <summary>
          /// btype and bmode start as nul and bnum starts at -1. ToString treats exactly that
          /// combination as an empty action and returns an empty string.
          /// </summary>
          buttontype btype = buttontype.nul;
          int bnum = -1;                             // the main number - usually the track or aux item
          /// <summary>
          /// Numeric form of the mode token. It is filled only for gap types, pwm and track
          /// inc/dec, and is -1 otherwise.
          /// </summary>
          int bmodenum = -1;
          /// <summary>
          /// bmnum2 and bmnum3 hold the second and third dash-separated parts of the mode token as
          /// raw text, and are empty when absent. Bmodenum2 and Bmodenum3 parse them on demand.
          /// </summary>
          string bmnum2 = "";
          string bmnum3 = "";
          buttonmode bmode = buttonmode.nul;
          /// <summary>
          /// First dash-separated part of the mode token as written. The checks use it to tell 'on'
          /// from 'forward' and 'off' from 'stop', even though each pair maps to one enum value.
          /// </summary>
          string bmnum1 = "";

          DateTime eventtime = DateTime.MinValue;   // precise time of actual event.


          /// <summary>
          /// Timestamp of the sense if or ifnot clause that is currently open, or MinValue when
          /// none is open. It is public and static, so every instance built afterwards sees it.
          /// </summary>
          public static TimeSpan statTS = TimeSpan.MinValue;

          // stuff for if-else-end clauses


          static int callbackif = 0;
          /// <summary>
          /// callbackif and callbackifnot hold the ID of the open callback/callbackif clause and of
          /// the open callbackifnot clause, with 0 meaning none. Opening either one requires both
          /// to be 0, so at most one is non-zero at a time.
          /// </summary>
          static int callbackifnot = 0;
          /// <summary>
          /// Open state, exp and analogread clauses. The list end is the top: pushINES appends and
          /// popINES removes the last item, so nested clauses must close innermost first.
          /// </summary>
          static List<ifNotElseStackItem> IfNotElseStack = new List<ifNotElseStackItem>();


          /// <summary>
          /// Example: '00:00:05 track 3 forward-50 slow down' gives ts of 5 s, type track, ID 3,
          /// mode forward with part two '50', and comment ' slow down'. A parse failure in
          /// TimeSpan.Parse or Int32.Parse leaves as that method's own exception type, not as the
          /// script error text.
          /// </summary>
          public timedAction(string line)



          {
               // Splitting on runs of whitespace yields an empty first element when the line
               // starts with whitespace. The filter drops it, so tokens[0] is the time even for
               // indented lines.
               string[] tokens = Regex.Split(line, @"\s+").Where(s => s != string.Empty).ToArray();

               // Short or blank lines leave every field at its default and raise no exception;
               // ToString later renders such an object as an empty string.
               if (tokens.Length < 4) return;




               // Everything after the fourth token is joined, with a leading space before each
               // token, so the extra tokens 'a b' become ' a b' and ToString can append the result
               // directly.
               string Comments = "";             // get the comments
               int loop = 0;
               foreach (string token in tokens)
               {
                    if (loop < 4)
                    {
                         loop++;
                         continue;
                    }

                    Comments += " " + token;

                    loop++;
               }



               // Invariant culture keeps the expected separators fixed regardless of machine
               // settings. '00:00:05' parses to five seconds and '1.02:00:00' to one day and two
               // hours.
               ts = TimeSpan.Parse(tokens[0],CultureInfo.InvariantCulture);


               // Exact, case-sensitive word match. Any other word, including 'Track', gives nul,
               // which initTimedAction rejects before any other check.
               btype =  tokens[1] == "track" ? buttontype.track :
                        tokens[1] == "aux" ? buttontype.aux :
                        tokens[1] == "pwm" ? buttontype.pwm :
                        tokens[1] == "sense" ? buttontype.sense :
                        tokens[1] == "callbackif" ? buttontype.callbackif :
                        tokens[1] == "callbackifnot" ? buttontype.callbackifnot :
                        tokens[1] == "callbackifcount" ? buttontype.callbackifcount :
                        tokens[1] == "callbackifnotcount" ? buttontype.callbackifnotcount :
                        tokens[1] == "trackstate" ? buttontype.trackstate :
                        tokens[1] == "trackstaterev" ? buttontype.trackstaterev :
                        tokens[1] == "trackstatefwd" ? buttontype.trackstatefwd :
                        tokens[1] == "auxstate" ? buttontype.auxstate :
                        tokens[1] == "callback" ? buttontype.callback :
                        tokens[1] == "program" ? buttontype.program :
                        tokens[1] == "callbackifgap" ? buttontype.callbackifgap :
                        tokens[1] == "callbackifnotgap" ? buttontype.callbackifnotgap :
                        tokens[1] == "callbackifexp" ? buttontype.callbackifexp :
                        tokens[1] == "callbackifnotexp" ? buttontype.callbackifnotexp :
                        tokens[1] == "callbackexp" ? buttontype.callbackexp :
                        
                        tokens[1] == "callbackgap" ? buttontype.callbackgap :
                        tokens[1] == "callbackcount" ? buttontype.callbackcount :
                        tokens[1] == "analogread" ? buttontype.analogread :

                        buttontype.nul;


               // The ID must be an integer. The value 0 selects the 'all' handling in
               // initTimedAction.
               bnum = Int32.Parse(tokens[2]);
               // The mode token is split on '-', so 'if-<-512' becomes 'if', '<' and '512'.
               // Because '-' is the separator, none of the parts can carry a negative sign.
               string[] tok3 = tokens[3].Split('-');
               var modestr = tok3[0];
               string tok31 = "";
               string tok32 = "";
               if (tok3.Length > 1) tok31 = tok3[1];
               if (tok3.Length > 2) tok32 = tok3[2];
               // A fourth part, as in 'a-b-c-d', is rejected here, after the split has already
               // produced it.
               if (tok3.Length > 3) throw new Exception("Error: mode must not have more than 3 tokens. " + tokens[3] + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               // -1 and nul remain when the mode is not numeric or not a known word.
               int bmodenuma = -1;
               buttonmode bmodea = buttonmode.nul;

               // For these four types the first part is a number, so 'pwm 3 128' gives 128;
               // Int32.Parse throws on anything else. The word chain below then yields nul for
               // them, which the later mode check allows.
               if (btype == buttontype.callbackifgap || btype == buttontype.callbackifnotgap || btype == buttontype.callbackgap || btype == buttontype.pwm) bmodenuma = Int32.Parse(modestr);

               // Word-to-mode map. 'on' and 'forward' share forward_on, and 'off' and 'stop' share
               // stop_off, so the per-type checks look at bmnum1 to tell the spellings apart.
               bmodea =  modestr == "forward" || modestr == "on" ? buttonmode.forward_on :
                         modestr == "reverse" ? buttonmode.reverse :
                         modestr == "stop" || modestr == "off" ? buttonmode.stop_off :
                         modestr == "if" ? buttonmode._if :
                         modestr == "else" ? buttonmode._else :
                         modestr == "end" ? buttonmode._end :
                         modestr == "ignore" ? buttonmode.ignore :
                         modestr == "restore" ? buttonmode.restore :
                         modestr == "execute" ? buttonmode.execute :
                         modestr == "ifnot" ? buttonmode._ifnot :
                         modestr == "repeat" ? buttonmode.repeat :
                         modestr == "once" ? buttonmode.once :
                         modestr == "twice" ? buttonmode.twice :
                         modestr == "thrice" ? buttonmode.thrice :
                         modestr == "fourtimes" ? buttonmode.fourtimes :
                         modestr == "fivetimes" ? buttonmode.fivetimes :
                         modestr == "sixtimes" ? buttonmode.sixtimes :
                         modestr == "seventimes" ? buttonmode.seventimes :
                         modestr == "eighttimes" ? buttonmode.eighttimes :
                         modestr == "ninetimes" ? buttonmode.ninetimes :
                         modestr == "tentimes" ? buttonmode.tentimes :
                         buttonmode.nul;

               // Track inc/dec uses the form number-inc or number-dec. '20-inc' gives bmodenuma 20
               // and mode increment, replacing the nul that the word chain produced for '20'.
               if (btype == buttontype.track && (tok31 == "dec" || tok31 == "inc"))
               {
                    try
                    {
                         bmodenuma = Int32.Parse(modestr);

                         bmodea = buttonmode.increment;
                    }
                    catch
                    {
                         // Turns a parse failure such as 'up-inc' into the script error. tokens[1]
                         // is the type word, included for context.
                         throw new Exception("Error: inc and dec require a number. " + tokens[1] + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
               }


               // mode stuff


               initTimedAction(ts, btype, bnum, bmodea, tokens[1], modestr, Comments, bmodenuma, tok31, tok32);

          }

          /// <summary>
          /// Stores the parsed parts and then validates them, throwing on the first rule broken.
          /// The fields are set before the checks, so they already hold the new values if an
          /// exception leaves. The checks split on ID: non-zero IDs get per-type rules, and ID 0
          /// ('all') is accepted only for track, aux, program, callback, callbackif, callbackifnot
          /// and pwm. Modes that open or close a clause also update the static clause state as they
          /// pass.
          /// </summary>
          public void initTimedAction(TimeSpan _ts, buttontype _btype, int _bnum, buttonmode _bmode, string typestr, string _modestr, string _comment, int _bmodenum, string _tok31, string _tok32)



          {




               ts = _ts;
               btype = _btype;
               bnum = _bnum;
               bmnum1 = _modestr; // only used for strings
               bmodenum = _bmodenum;
               bmnum2 = _tok31;
               bmnum3 = _tok32;

               
               

               bmode = _bmode;


               comment = _comment;

               eventtime = DateTime.MinValue; // not yet occurred


               // generic error checks



               if (_btype == buttontype.nul) throw new Exception("Error: button type is not valid. " + typestr + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               // pwm and the gap types carry a number instead of a mode word, so nul is expected
               // for them and passes. Every other type needs a known mode word here.
               if (_btype != buttontype.callbackifgap && _btype != buttontype.callbackifnotgap && _btype != buttontype.callbackgap && _btype != buttontype.pwm) if (_bmode == buttonmode.nul) throw new Exception("Error: button mode is not valid. a1. " + bmnum1 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);






               // Negative IDs also land in this branch rather than in the 'all' branch.
               if (_bnum != 0) // ID 0 is for 'all'.
               {
                    // Early ID ranges for the most common types. These run before the per-type
                    // blocks, so a listed type cannot reach its block with an ID outside the range
                    // given here.
                    if (_btype == buttontype.track) if (_bnum < 1 || _bnum > 32) throw new Exception("Error: track ID is not valid. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    if (_btype == buttontype.aux) if (_bnum < 1 || _bnum > 96) throw new Exception("Error: aux ID is not valid. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    if (_btype == buttontype.sense) if (_bnum < 1 || _bnum > 96) throw new Exception("Error: sensor ID is not valid. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    // The four listed types stop here unless the ID is 1-12. For example,
                    // 'callbackif 20 repeat' throws now, before its own block is reached.
                    if (_btype == buttontype.callbackif || _btype == buttontype.callbackifnot || _btype == buttontype.callbackifgap || _btype == buttontype.callbackifnotgap) if (_bnum < 1 || _bnum > 12) throw new Exception("Error: callback ID is not valid, 1-12. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    // btype was assigned from _btype above, so both names hold the same type here.
                    // callback and callbackgap IDs must be 1-24.
                    if ((_btype == buttontype.callback || btype == buttontype.callbackgap) && (_bnum < 1 || _bnum > 24)) throw new Exception("Error: callback ID is not valid, 1-24. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                    // sense stuff
                    if (_btype == buttontype.sense)
                    {
                         // extra mode arguments not allowed.
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. a. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // Sense accepts only clause modes plus ignore and restore. On, off,
                         // forward and the repeat counts are rejected.
                         if (_bmode != buttonmode._if && _bmode != buttonmode._else && _bmode != buttonmode._end && _bmode != buttonmode.ignore && _bmode != buttonmode.restore && _bmode != buttonmode._ifnot) throw new Exception("Error: button mode command is not valid for sense. " + _bmode.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // Sense clauses use statTS, not the stack. Opening if records the line's
                         // timestamp; a second if while one is open throws, because only one sense
                         // clause can be open at a time.
                         if (_bmode == buttonmode._if && statTS == TimeSpan.MinValue) statTS = _ts;
                         else if (_bmode == buttonmode._if) throw new Exception("Error: an if or ifnot clause is already started. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name); // forgot no timestamp during if

                         // Same opening rule for ifnot. The two share statTS, so an if cannot open
                         // while an ifnot is open, and the reverse.
                         if (_bmode == buttonmode._ifnot && statTS == TimeSpan.MinValue) statTS = _ts;
                         else if (_bmode == buttonmode._ifnot) throw new Exception("Error: an if or ifnot clause is already started. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name); // forgot no timestamp during if

                         // Else and end must carry the opening timestamp: an if at 00:01:00 needs
                         // its else and end at 00:01:00. With no clause open, statTS is MinValue
                         // and any real timestamp fails.
                         if (_bmode == buttonmode._else && statTS != _ts) throw new Exception("Error: else clause must have the same timestamp as initial if clause. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_bmode == buttonmode._end && statTS != _ts) throw new Exception("Error: end clause must have the same timestamp as initial if clause. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // Closing clears statTS before the general check below, so the end line
                         // itself passes that check.
                         if (_bmode == buttonmode._end) statTS = TimeSpan.MinValue;

                         // While a clause is open, every sense line, including ignore and restore,
                         // must share its timestamp. When no clause is open, this check does
                         // nothing.
                         if (statTS != TimeSpan.MinValue && statTS != _ts) throw new Exception("Error: commands in an if clause must all have the same timestamp. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: sense clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    //  make sure the if clause is okay


                    else if (_btype == buttontype.callback)
                    {
                         // Callback mode tokens have at most two parts. The second is the optional
                         // gap or 'force'.
                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // A non-zero start time is allowed only with a repeat count, end, ignore
                         // or restore, so execute must be at 00:00:00. Only hours, minutes and
                         // seconds are compared, so 00:00:00.50 counts as zero.
                         if (!multiRepeatMode(_bmode) && _bmode != buttonmode._end && (_ts.Hours != 0 || _ts.Minutes != 0 || _ts.Seconds != 0) && _bmode != buttonmode.ignore && _bmode != buttonmode.restore)
                         {
                              throw new Exception("Error: callback must have option repeat or options for multiple repeats or the end option and timer offset must be 00:00:00. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         // Repeat modes open a clause. 'callback 4 twice-30' gives a gap of 30,
                         // which must be 1-200; Bmodenum2 is -1 for a non-numeric gap, so a gap
                         // like 'twice-x' also fails.
                         if (multiRepeatMode(_bmode))
                         {
                              if (_tok31 != "") if (Bmodenum2 < 1 || Bmodenum2 > 200) throw new Exception("Error: callback time gap must be a number between 1 and 200 inclusive.");

                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callback ID must be between 1 and 96 inc (a). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // repeat and end checks done in realtime

                              if (callbackif == 0 && callbackifnot == 0)
                              {
                                   // A callback clause is recorded in callbackif. It therefore
                                   // blocks a later callbackif or callbackifnot from opening until
                                   // an end clears it.
                                   callbackif = _bnum;

                              }
                              else throw new Exception("Error: callback must begin a clause after all others have closed. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode._end)
                         {

                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callback ID must be between 1 and 96 inc (b). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // End needs an open callback or callbackif clause and clears it.
                              // With nothing open, or with a callbackifnot open, it throws.
                              if (callbackif > 0 && callbackifnot == 0)
                              {

                                   callbackif = 0;
                              }
                              else throw new Exception("Error: callback must end a clause after this clause has opened. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              if (_tok31 != "" || _tok32 != "") throw new Exception("Error: callback end clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode.ignore || _bmode == buttonmode.restore || _bmode == buttonmode.execute)
                         {
                              // Only 'force' may follow these modes, as in 'execute-force', which
                              // IsCbExForce later reports.
                              if ((_tok31 != "force" && _tok31 != "") || _tok32 != "") throw new Exception("Error: callback token 1 must be empty or force and token 2 must be empty. " + _tok31 + "-" + _tok32 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              if (_bnum < 0 || _bnum > 24) throw new Exception("Error: callback ID must be between 0 and 24 inc (c). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else
                         {
                              // Any other mode, for example on or if, has no callback form.
                              throw new Exception("Error: callback clauses do not use this configuration.");
                         }


                    }

                    else if (_btype == buttontype.callbackif)
                    {
                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (!multiRepeatMode(_bmode) && _bmode != buttonmode._end && (_ts.Hours != 0 || _ts.Minutes != 0 || _ts.Seconds != 0) && _bmode != buttonmode.ignore && _bmode != buttonmode.restore)
                         {
                              throw new Exception("Error: callbackif must have option repeat or options for multiple repeats or the end option and timer offset must be 00:00:00. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         // Opens a callbackif clause only when no callback-style clause is open.
                         // IDs reach this block only as 1-12 because of the earlier range check.
                         if (multiRepeatMode(_bmode))
                         {
                              if (_tok31 != "") if (Bmodenum2 < 1 || Bmodenum2 > 200) throw new Exception("Error: callbackif time gap must be a number between 1 and 200 inclusive.");

                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackif ID must be between 1 and 96 inc (a). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // repeat and end checks done in realtime

                              if (callbackif == 0 && callbackifnot == 0)
                              {
                                   callbackif = _bnum;

                              }
                              else throw new Exception("Error: callbackif must begin a clause after all others have closed. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode._end)
                         {

                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackif ID must be between 1 and 96 inc (b). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              if (callbackif > 0 && callbackifnot == 0)
                              {

                                   callbackif = 0;
                              }
                              else throw new Exception("Error: callbackif must end a clause after this clause has opened. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              if (_tok31 != "" || _tok32 != "") throw new Exception("Error: callbackif end clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode.ignore || _bmode == buttonmode.restore || _bmode == buttonmode.execute)
                         {
                              if ((_tok31 != "force" && _tok31 != "") || _tok32 != "") throw new Exception("Error: callbackif token 1 must be empty or force and token 2 must be empty. " + _tok31 + "-" + _tok32 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // ID 0 never reaches this range check, since ID 0 is handled by the
                              // 'all' branch further down.
                              if (_bnum < 0 || _bnum > 96) throw new Exception("Error: callbackif ID must be between 0 and 96 inc (c). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else
                         {
                              throw new Exception("Error: callbackif clauses do not use this configuration.");
                         }


                    }

                    else if (_btype == buttontype.callbackifnot)
                    {
                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (!multiRepeatMode(_bmode) && _bmode != buttonmode._end && (_ts.Hours != 0 || _ts.Minutes != 0 || _ts.Seconds != 0) && _bmode != buttonmode.ignore && _bmode != buttonmode.restore)
                         {
                              throw new Exception("Error: callbackifnot must have option repeat or options for multiple repeats or the end option and timer offset must be 00:00:00. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         if (multiRepeatMode(_bmode))
                         {
                              if (_tok31 != "") if (Bmodenum2 < 1 || Bmodenum2 > 200) throw new Exception("Error: callbackifnot time gap must be a number between 1 and 200 inclusive.");

                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackifnot ID must be between 1 and 96 inc (a). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // repeat and end checks done in realtime

                              if (callbackif == 0 && callbackifnot == 0)
                              {
                                   // callbackifnot records in its own counter, but opening still
                                   // requires both counters to be empty.
                                   callbackifnot = _bnum;

                              }
                              else throw new Exception("Error: callbackif must begin a clause after all others have closed. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode._end)
                         {
                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackifnot ID must be between 1 and 96 inc (b). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              // End here closes only a callbackifnot clause. An open callback or
                              // callbackif clause makes it throw.
                              if (callbackif == 0 && callbackifnot > 0)
                              {
                                   callbackifnot = 0;
                              }
                              else throw new Exception("Error: callbackifnot must end a clause after this clause has opened. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              if (_tok31 != "" || _tok32 != "") throw new Exception("Error: callbackifnot end clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else if (_bmode == buttonmode.ignore || _bmode == buttonmode.restore || _bmode == buttonmode.execute)
                         {
                              if ((_tok31 != "force" && _tok31 != "") || _tok32 != "") throw new Exception("Error: callbackifnot token 1 must be empty or force and token 2 must be empty. " + _tok31 + "-" + _tok32 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              if (_bnum < 0 || _bnum > 96) throw new Exception("Error: callbackifnot ID must be between 0 and 96 inc (c). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else
                         {
                              throw new Exception("Error: callbackifnot clauses do not use this configuration.");
                         }



                    }
                    // end of if-else-end clauses
                    else if (_btype == buttontype.program)
                    {
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. b.");
                         // After the extra-argument check, this throws for every non-zero ID.
                         // program lines are accepted only with ID 0, in the 'all' branch.
                         throw new Exception("Error: program stop must have ID 0 (for all). ");

                    }

                    else if (_btype == buttontype.callbackcount)
                    {

                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // Optional gap in seconds from part two, 1-200; a non-numeric part gives
                         // -1 from Bmodenum2 and fails.
                         if (_tok31 != "") if (Bmodenum2 < 1 || Bmodenum2 > 200) throw new Exception("Error: callbackcount time gap must be a number between 1 and 200 inclusive.");

                         if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackifcount ID must be between 1 and 96 inc. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         // Count types need a repeat mode, as in 'callbackcount 5 thrice-10'. They
                         // neither open nor close a clause.
                         if (!multiRepeatMode(_bmode)) throw new Exception("Error: callbackcount must have option end or options for multiple repeats\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    else if (_btype == buttontype.callbackifcount || _btype == buttontype.callbackifnotcount)
                    {


                         // callbackifcount and callbackifnotcount follow the callbackcount rules
                         // and also leave the clause state alone.
                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_tok31 != "") if (Bmodenum2 < 1 || Bmodenum2 > 200) throw new Exception("Error: callbackifcount or callbackifnotcount time gap must be a number between 1 and 200 inclusive.");

                         if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackifcount or callbackifnotcount ID must be between 1 and 96 inc. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         if (!multiRepeatMode(_bmode)) throw new Exception("Error: callbackifcount or callbackifnotcount must have option end or options for multiple repeats\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                    }

                    else if (_btype == buttontype.callbackexp)
                    {
                         // exp clauses take a bare mode word such as 'if' or 'end'; any dash part
                         // fails here, before the stack is touched.
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. c. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_bmode != buttonmode._if && _bmode != buttonmode._ifnot && _bmode != buttonmode._else && _bmode != buttonmode._end) throw new Exception("Error: callbackexp must occur with if, ifnot, else or end. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // if and ifnot push a stack item, else marks the top item, and end pops
                         // it. So 'callbackexp 3 if' must be closed by 'callbackexp 3 end', with
                         // the same type and ID, once any inner clauses have closed.
                         if (_bmode == buttonmode._if || _bmode == buttonmode._ifnot) pushINES(_btype, _bnum, _bmode);
                         if (_bmode == buttonmode._else) setElseINES(_btype, _bnum);
                         if (_bmode == buttonmode._end) setEndINES(_btype, _bnum);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: exp clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    else if (_btype == buttontype.callbackifexp || _btype == buttontype.callbackifnotexp)
                    {
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. d. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_bmode != buttonmode._if && _bmode != buttonmode._ifnot && _bmode != buttonmode._else && _bmode != buttonmode._end) throw new Exception("Error: callbackifexp or callbackifnotexp must occur with if, ifnot, else or end. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // The stack stores the exact type, so a callbackifexp clause cannot be
                         // closed by a callbackifnotexp end, and the reverse.
                         if (_bmode == buttonmode._if || _bmode == buttonmode._ifnot) pushINES(_btype, _bnum, _bmode);
                         if (_bmode == buttonmode._else) setElseINES(_btype, _bnum);
                         if (_bmode == buttonmode._end) setEndINES(_btype, _bnum);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: exp clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    else if (_btype == buttontype.trackstate || _btype == buttontype.trackstatefwd || _btype == buttontype.trackstaterev)
                    {
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. e. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_bmode != buttonmode._if && _bmode != buttonmode._ifnot && _bmode != buttonmode._else && _bmode != buttonmode._end) throw new Exception("Error: trackstate must occur with if, ifnot, else or end. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // trackstate, trackstatefwd and trackstaterev are pushed under their own
                         // types. For nested 'trackstate 3 if' then 'auxstate 7 if', aux 7 must
                         // end first, then track 3; the other order fails the ID check in
                         // setEndINES.
                         if (_bmode == buttonmode._if || _bmode == buttonmode._ifnot) pushINES(_btype, _bnum, _bmode);
                         if (_bmode == buttonmode._else) setElseINES(_btype, _bnum);
                         if (_bmode == buttonmode._end) setEndINES(_btype, _bnum);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: trackstatexxx clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    else if (_btype == buttontype.auxstate)
                    {
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_bmode != buttonmode._if && _bmode != buttonmode._ifnot && _bmode != buttonmode._else && _bmode != buttonmode._end) throw new Exception("Error: auxstate must occur with if, ifnot, else or end. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // pushINES range-checks auxstate IDs as 1-96 before adding them.
                         if (_bmode == buttonmode._if || _bmode == buttonmode._ifnot) pushINES(_btype, _bnum, _bmode);
                         if (_bmode == buttonmode._else) setElseINES(_btype, _bnum);
                         if (_bmode == buttonmode._end) setEndINES(_btype, _bnum);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: auxstate clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

                    else if (_btype == buttontype.callbackifgap || _btype == buttontype.callbackifnotgap || _btype == buttontype.callbackgap)
                    {
                         // Gap types carry the seconds value as the first mode part, so any
                         // further part fails.
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. f. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_btype == buttontype.callbackgap)
                         {
                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackgap must be between 1-96 inclusive.");
                         }
                         else
                         {
                              if (_bnum < 1 || _bnum > 96) throw new Exception("Error: callbackifgap or callbackifnotgap must be between 1-96 inclusive.");
                         }

                         // The gap in seconds comes from the numeric mode token: 'callbackgap 6
                         // 45' gives 45, while 0 or 201 throws.
                         if (_bmodenum < 1 || _bmodenum > 200)
                         {
                              throw new Exception("Error: callbackgap, callbackifgap or callbackifnotgap gap in seconds is not between 1 and 200 inclusive. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                         }

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: gap clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);




                    }

                    else if (_btype == buttontype.pwm)
                    {
                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. g. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                         // pwm IDs are accepted from 1 to 24.
                         if (_bnum < 1 || _bnum > 24) throw new Exception("Error: pwm must be between 1-16 inclusive.");

                         // The duty value comes from the mode token and must be 0-255, as in 'pwm
                         // 2 128'.
                         if (_bmodenum < 0 || _bmodenum > 255)
                         {
                              throw new Exception("Error: pwm is not between 0 and 255 inclusive. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                         }

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: pwm clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


                    }


                    else if (_btype == buttontype.analogread)
                    {
                         // Analog channel IDs must be 1-16.
                         if (_bnum < 1 || _bnum > 16) throw new Exception("Error: analogread must be between 1-16 inclusive.");

                         if (_bmode != buttonmode._if && _bmode != buttonmode._ifnot && _bmode != buttonmode._else && _bmode != buttonmode._end) throw new Exception("Error: analogread must occur with if, ifnot, else or end. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // else and end take a bare mode word; if and ifnot need two more parts.
                         if (_bmode == buttonmode._else || _bmode == buttonmode._end)
                         {
                              if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: analogread else or end must not have extra mode arguments. h. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }
                         else 
                              if (_bmode == buttonmode._if || _bmode == buttonmode._ifnot)
                         {
                              // Part two is either a comparison symbol or a number. A symbol with
                              // ifnot is refused, so 'ifnot-<-512' throws while 'if-<-512' passes.
                              if (bmnum2 == "<" || bmnum2 == "<=" || bmnum2 == ">" || bmnum2 ==">=" || bmnum2 =="=" || bmnum2 =="!=")
                              {
                                   if (_bmode == buttonmode._ifnot) throw new Exception("Error: analogread cannot use ifnot for comparisons. " + bmnum2 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              }
                              else
                              {
                                   // When part two is not a symbol, it must be an integer 0-1023,
                                   // as in 'if-100-900'. Convert.ToInt32 throws on text and on an
                                   // empty part, and the catch turns that into the script error.
                                   int value2 = -1;
                                   try
                                   {
                                        value2 = Convert.ToInt32(bmnum2);
                                   }
                                   catch (Exception)
                                   {
                                        throw new Exception("Error: analogread, not a comparison symbol or number. " + bmnum2 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                                   }

                                   if (value2 < 0 || value2 > 1023) throw new Exception("Error: analogread not between 0-1023. Mode token 2. " + value2.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              }
                              // Part three is required for every if and ifnot. 'if-<' has an empty
                              // third part, which Convert.ToInt32 rejects.
                              int value3 = -1;
                              try
                              {
                                   value3 = Convert.ToInt32(bmnum3);
                              }
                              catch (Exception)
                              {
                                   throw new Exception("Error: analogread, not a number. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              }

                              if (value3 < 0 || value3 > 1023) throw new Exception("Error: analogread not between 0-1023.  Mode token 3. " + value3.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              // Only an analogread if or ifnot that passed every check above
                              // reaches the push.
                              pushINES(_btype, _bnum, _bmode);
                         }
                         // else and end reuse the shared stack helpers. The else-if branch above
                         // does not run for them, so no push happens.
                         if (_bmode == buttonmode._else) setElseINES(_btype, _bnum);
                         if (_bmode == buttonmode._end) setEndINES(_btype, _bnum);
                    }

                    // track and aux only check remaining - no more clauses

                    else if (_btype == buttontype.track)
                    {
                         if (bmnum3 != "") throw new Exception("Error: must not have third mode arguments. i. " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         // The word must be 'forward' or 'reverse'; 'on' maps to the same mode but
                         // is refused here. Power is optional and must be 0-100, as in
                         // 'forward-75'. A non-numeric power gives -1 and fails.
                         if (bmode == buttonmode.forward_on || bmode == buttonmode.reverse)
                         {
                              if (bmnum1 != "forward" && bmnum1 != "reverse" || bmnum3 != "") throw new Exception("Error: track mode string must be forward or reverse. i.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                              if (bmnum2 != "") if (Bmodenum2 < 0 || Bmodenum2 > 100) throw new Exception("Error: track power must be between 0 and 100 inc, if present. i.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         // Stop must be spelled 'stop' and take no extra parts, so 'off' is
                         // refused for tracks.
                         if (bmode == buttonmode.stop_off)
                         {
                              if (bmnum1 != "stop" || bmnum2 != "" || bmnum3 != "") throw new Exception("Error: track mode string must be 'stop'. i.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         if (bmode == buttonmode.increment)
                         {
                              // bmodenum came from the number before inc/dec. '120-inc' throws as
                              // over 100, while '20-dec' passes.
                              if (bmnum1 != "" && (bmnum2 == "inc" || bmnum2 == "dec") && (bmodenum < 0 || bmodenum > 100) || bmnum3 != "") throw new Exception("Error: track power increment must be a number between 0 and 100 inclusive. i.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }


                         if (bnum < 1 || bnum > 32) throw new Exception("Error: track ID must be between 1 and 32 inc. i. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                    else if (_btype == buttontype.aux)
                    {
                         // Aux accepts only the spellings 'on' and 'off'. 'forward' and 'stop' map
                         // to the same modes but fail the string checks, and any other mode fails
                         // the else.
                         if (bmode == buttonmode.stop_off || bmode == buttonmode.forward_on)
                         {
                              if (bmode == buttonmode.stop_off && bmnum1 != "off") throw new Exception("Error: mode string must be 'off'. j. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                              if (bmode == buttonmode.forward_on && bmnum1 != "on") throw new Exception("Error: mode string must be 'on'. j. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                         }

                         else throw new Exception("Error: mode must be off or on. j. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);




                         if (bmnum2 != "" || bmnum3 != "") throw new Exception("Error: must not have extra mode arguments. j. " + bmnum2 + " " + bmnum3 + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (_tok31 != "" || _tok32 != "") throw new Exception("Error: aux clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                         if (bnum < 1 || bnum > 96) throw new Exception("Error: aux ID must be between 1 and 96 inc. j. \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                    else
                    {

                         // The message concatenates this, which calls ToString on the fields
                         // already stored above.
                         throw new Exception("Error: unknown command " + this + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }

               }
               // id = 0 bnum = 0  'all' entries
               else if (_btype == buttontype.track || _btype == buttontype.aux || _btype == buttontype.program)
               {
                    // ID 0 means all. Track, aux and program accept only stop/off, and aux also
                    // allows 'on'. So 'aux 0 on', 'track 0 off' and 'program 0 stop' pass, and
                    // 'track 0 forward' throws.
                    if (_btype == buttontype.aux && _bmode == buttonmode.forward_on) { } // allow all on on aux
                    else if (_bmode != buttonmode.stop_off) throw new Exception("Error: non stop-off button mode is not valid for ID 0 (all). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    if (_tok31 != "" || _tok32 != "") throw new Exception("Error: clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               }
               else if (_btype == buttontype.callbackif || _btype == buttontype.callbackifnot)
               {
                    // Callback-style lines with ID 0 can only ignore or restore, and they leave
                    // the clause counters untouched.
                    if (_bmode != buttonmode.ignore && _bmode != buttonmode.restore) throw new Exception("Error: callbackif and callbackifnot may use options ignore or restore for ID 0 (all). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

                    if (_tok31 != "" || _tok32 != "") throw new Exception("Error: clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               }
               else if (_btype == buttontype.callback)
               {
                    if (_bmode != buttonmode.ignore && _bmode != buttonmode.restore) throw new Exception("Error: callback may use options ignore or restore for ID 0 (all). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    if (_tok31 != "" || _tok32 != "") throw new Exception("Error: clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               }
               else if (_btype == buttontype.pwm)
               {
                    // 'pwm 0 0' is the only pwm form for all; any other value throws.
                    if (_bmodenum != 0) throw new Exception("Error: non zero value is not valid for ID 0 (all). \n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    if (_tok31 != "" || _tok32 != "") throw new Exception("Error: clause must have no extra tokens. " + _bnum.ToString() + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               }
               else
               {

                    // Every other type, such as sense or analogread, has no ID 0 form.
                    throw new Exception("Error: unknown command " + this + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               }


          }

          // getter funcs


          public TimeSpan Timespan { get { return ts; } }
          public buttontype Btype { get { return btype; } }
          public int Bnum { get { return bnum; } }
          public int Bmodenum { get { return bmodenum; } }
          /// <summary>
          /// Returns -1 when part two is empty, not an integer or too large for int. 'forward'
          /// gives -1 and 'forward-75' gives 75. The range checks above rely on -1 falling outside
          /// their limits.
          /// </summary>
          public int Bmodenum2 { get { int n = -1; try { n = Convert.ToInt32(bmnum2); } catch (Exception) { } return n; } }
          public int Bmodenum3 { get { int n = -1; try { n = Convert.ToInt32(bmnum3); } catch (Exception) { } return n; } }
          public string Bmodenum1str { get { return bmnum1; } }
          public string Bmodenum2str { get { return bmnum2; } }
          public string Bmodenum3str { get { return bmnum3; } }
          public buttonmode Bmode { get { return bmode; } }
          public string Comment { get { return comment; } }
          /// <summary>
          /// MinValue until a caller stores the moment the action actually ran; ToString prints it
          /// either way.
          /// </summary>
          public DateTime Eventtime { get => eventtime; set => eventtime = value; }
          /// <summary>
          /// True only for a callback, callbackif or callbackifnot line in execute mode with
          /// 'force' as part two, such as 'callback 4 execute-force'.
          /// </summary>
          public bool IsCbExForce
          {
               get
               {
                    return
                    (
                    (btype == buttontype.callback ||
                    btype == buttontype.callbackif ||
                    btype == buttontype.callbackifnot)
                    &&
                    bmode == buttonmode.execute
                    &&
                    bmnum2 == "force");
               }
          }


          // ifnotelse stack functions

          public static void clearINES()
          {
               // Empties the clause stack. statTS is public and is not changed here.
               IfNotElseStack.Clear();
               // A callback clause left open by an earlier script would refuse every new one.
               callbackif = 0;
               callbackifnot = 0;
          }

          /// <summary>
          /// Static count of open stack clauses; it is the same value getCountINES returns through
          /// an instance.
          /// </summary>
          public static int StackCount()
          {

               return IfNotElseStack.Count();
          }

          public static string getTop()
          {
               // Gives the text of the innermost open clause. It throws, rather than returning
               // empty, when nothing is open.
               if (IfNotElseStack.Count == 0) throw new Exception("Error: IfNotElseStack is empty.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               return IfNotElseStack.Last().ToString();
          }
          /// <summary>
          /// Checks the ID range for each type before appending. callbackif types also require an
          /// empty stack and a repeat mode. Along the constructor path, exp, trackstate, auxstate
          /// and analogread items are pushed.
          /// </summary>
          public void pushINES(buttontype _ifNotElseType, int _bNum, buttonmode _ifOrIfnot)
          {

               if (_ifNotElseType == buttontype.callbackif || _ifNotElseType == buttontype.callbackifnot)
               {
                    if (IfNotElseStack.Count > 0 || _bNum <= 0 || _bNum > 96) throw new Exception("Error: callbackif and callbackifnot cannot be nested and ID must be from 1 to 96.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    if (!multiRepeatMode(_ifOrIfnot)) throw new Exception("Error: multiRepeatMode required for callbackif and callbackifnot.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               }

               if (_ifNotElseType == buttontype.sense && (_bNum <= 0 || _bNum > 96)) throw new Exception("Error: sense must have an ID of 1 to 96.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               if (_ifNotElseType == buttontype.trackstate && (_bNum <= 0 || _bNum > 32)) throw new Exception("Error: trackstate must have an ID of 1 to 32.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               if (_ifNotElseType == buttontype.auxstate && (_bNum <= 0 || _bNum > 96)) throw new Exception("Error: auxstate must have an ID of 1 to 16.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);



               IfNotElseStack.Add(new ifNotElseStackItem(_ifNotElseType, _bNum, _ifOrIfnot));
          }

          /// <summary>
          /// Removes and returns the innermost clause; throws on an empty stack.
          /// </summary>
          public ifNotElseStackItem popINES()
          {
               if (IfNotElseStack.Count == 0) throw new Exception("Error: IfNotElseStack is empty.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               var item = IfNotElseStack.Last();
               IfNotElseStack.RemoveAt(IfNotElseStack.Count() - 1);
               return item;
          }

          /// <summary>
          /// setElseINES changes elseMode on the item returned here, so the stored stack item sees
          /// that change.
          /// </summary>
          public ifNotElseStackItem getTopINES()
          {
               if (IfNotElseStack.Count == 0) throw new Exception("Error: IfNotElseStack is empty.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               return (IfNotElseStack.Last());
          }
          public int getCountINES()
          {

               return (IfNotElseStack.Count());
          }

          /// <summary>
          /// Marks the innermost clause as being in its else part. Type and ID must match the top
          /// item, and a second else on the same clause throws. 'trackstate 3 else' after 'auxstate
          /// 7 if' fails on the ID.
          /// </summary>
          public void setElseINES(buttontype _ifNotElseType, int _bNum)
          {
               if (_ifNotElseType == buttontype.callbackif || _ifNotElseType == buttontype.callbackifnot) throw new Exception("Error: callbackif and callbackifnot cannot take an else statement.\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               if (IfNotElseStack.Count == 0) throw new Exception("Error: IfNotElseStack is empty\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               if (getTopINES().elseMode) throw new Exception("Error: top item in IfNotElseStack is already in else mode\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               if (getTopINES().BNum != _bNum) throw new Exception("Error: top item has wrong ID number\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               if (getTopINES().BType != _ifNotElseType) throw new Exception("Error: top item has wrong IfNotElseType\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);


               getTopINES().elseMode = true;

          }

          /// <summary>
          /// Closes the innermost clause once its type and ID match, whether or not an else was
          /// seen.
          /// </summary>
          public void setEndINES(buttontype _ifNotElseType, int _bNum)
          {

               if (IfNotElseStack.Count == 0) throw new Exception("Error: IfNotElseStack is empty\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               if (getTopINES().BNum != _bNum) throw new Exception("Error: top item has wrong ID number\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
               if (getTopINES().BType != _ifNotElseType) throw new Exception("Error: top item has wrong IfNotElseType\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);

               popINES();


          }


          /// <summary>
          /// Rebuilds a text row: time, type padded to 19, ID padded to 2, mode text padded to 13,
          /// event time and comment. The mode text follows the script form, so pwm 3 128 gives
          /// '128' and analogread if-&lt;-512 gives 'if-&lt;-512'.
          /// </summary>
          public override string ToString()
          {
               // A line with fewer than four tokens leaves these defaults and prints as an empty
               // string.
               if (bnum == -1 && btype.ToString() == "nul" && bmode.ToString() == "nul") return "";

               string t = "";

               // Five seconds prints as '00.00:00:05.00', with hundredths from 'ff'.
               try { t = ts.ToString(@"dd\.hh\:mm\:ss\.ff"); } catch (Exception) { }

               string m = "";
               if (btype == buttontype.program)
               {
                    m = (bmode == buttonmode.stop_off ? "stop" : "error");
               }
               else
               if (btype == buttontype.track)
               {
                    if (bmode == buttonmode.stop_off || bmode ==buttonmode.forward_on || bmode==buttonmode.reverse)
                    {
                         // A power suffix is added only when part two parses, so forward-75 prints
                         // 'forward-75'. Otherwise nothing is added.
                         var p = bmnum2 != string.Empty ? Bmodenum2 != -1 ? "-" + Bmodenum2.ToString() : string.Empty : string.Empty;
                         m = (bmode == buttonmode.stop_off ? "stop" : bmode == buttonmode.forward_on ? "forward" : bmode == buttonmode.reverse ? "reverse" : "error") + p;
                    }
                    else
                    if(bmode == buttonmode.increment)
                    {
                         // Increment prints the number then the direction, as in '20-inc'. Other
                         // track modes leave m empty.
                         if ((Bmodenum2str == "dec" || Bmodenum2str == "inc") && Bmodenum >= 0 && Bmodenum <= 100)
                         {
                              m = Bmodenum.ToString() + "-" + Bmodenum2str;
                         }
                    }
               }

               else
               if (btype == buttontype.aux)
               {
                    m = (bmode == buttonmode.stop_off ? "off" : bmode == buttonmode.forward_on ? "on" : "error");
               }
               else
               {
                    // pwm and gap types have mode nul, so their number prints. Otherwise the enum
                    // name is used with underscores trimmed from both ends, so _ifnot becomes
                    // 'ifnot'.
                    if (bmode == buttonmode.nul) m =bmodenum.ToString();
                    else
                    m = bmode.ToString().Trim('_');
                    // Parts two and three are appended with dashes, restoring the mode token as
                    // written.
                    if (Bmodenum2str != string.Empty) m = m + "-" + Bmodenum2str + (Bmodenum3str != string.Empty ? "-" + Bmodenum3str : "");
               }
             


               // PadRight(0) leaves t unchanged. An event time of MinValue prints as
               // '01-01-01_00:00:00.00', and comment already begins with a space.
               return
                    t.PadRight(0) + " " +
                    btype.ToString().PadRight(19) + " " +
                    bnum.ToString().PadLeft(2) + " " +
                    m.PadRight(19 - 6) + " " +

                    eventtime.ToString("yy-MM-dd_HH:mm:ss.ff") + " " +
                    comment;


          }

          private bool multiRepeatMode(buttonmode _bmode)
          {
               // Eleven modes count as repeat forms: repeat plus once through tentimes. Every
               // other mode returns false.
               if (_bmode == buttonmode.repeat ||
                    _bmode == buttonmode.once ||
                    _bmode == buttonmode.twice ||
                    _bmode == buttonmode.thrice ||
                    _bmode == buttonmode.fourtimes ||
                    _bmode == buttonmode.fivetimes ||
                    _bmode == buttonmode.sixtimes ||
                    _bmode == buttonmode.seventimes ||
                    _bmode == buttonmode.eighttimes ||
                    _bmode == buttonmode.ninetimes ||
                    _bmode == buttonmode.tentimes) return true;

               return false;
          }

          /// <summary>
          /// Applies the same test to this action's own mode.
          /// </summary>
          public bool multiRepeatMode() { return multiRepeatMode(bmode); }


     }

}
