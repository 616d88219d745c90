/*
 * Unit tests of timedAction, built from one script line, and of ineStack, the stack of open
 * clauses that deepLogicVal reads. timedAction keeps its clause state in static members shared by
 * all instances. So the constructor clears that state before each test, and the assembly attribute
 * runs every test class in this assembly one at a time. Multi-line cases build the earlier lines
 * only for their effect on that shared state.
 */
using System;
using CalroDor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalroDor.Tests
{
    public class TimedActionTests
    {
        public TimedActionTests()
        {
            // xUnit builds a new instance for each test and each theory case, so every case starts
            // with no open clause and statTS at TimeSpan.MinValue.
            timedAction.clearINES();
            timedAction.statTS = TimeSpan.MinValue;
        }

        [Fact]
        public void GoodLinesReadBack()
        {
            // Traced: 00:01:05 becomes 1 min 5 s, and forward-60 splits into forward_on and a
            // second number of 60. The words after the mode, with their leading space, form the
            // comment.
            timedAction track = new timedAction("00:01:05 track 3 forward-60 slow start");
            Assert.Equal(new TimeSpan(0, 1, 5), track.Timespan);
            Assert.Equal(buttontype.track, track.Btype);
            Assert.Equal(3, track.Bnum);
            Assert.Equal(buttonmode.forward_on, track.Bmode);
            Assert.Equal(60, track.Bmodenum2);
            Assert.Equal(" slow start", track.Comment);
            // ToString writes the offset as days.hh:mm:ss.ff and pads the type and ID into fixed
            // columns.
            Assert.StartsWith("00.00:01:05.00 track                3 forward-60", track.ToString());

            // 40-dec is held as mode increment with 40 in Bmodenum, and printed back as 40-dec.
            timedAction inc = new timedAction("00:00:06 track 3 40-dec");
            Assert.Equal(buttonmode.increment, inc.Bmode);
            Assert.Equal(40, inc.Bmodenum);
            Assert.Contains(" 40-dec ", inc.ToString());

            // aux on shares forward_on with track forward; pwm and callbackgap values go in
            // Bmodenum; program off prints as stop.
            Assert.Equal(buttonmode.forward_on, new timedAction("00:00:07 aux 96 on").Bmode);
            Assert.Equal(128, new timedAction("00:00:08 pwm 24 128").Bmodenum);
            Assert.Equal(30, new timedAction("00:00:00 callbackgap 5 30").Bmodenum);
            Assert.Contains(" stop ", new timedAction("00:00:09 program 0 off").ToString());
            Assert.True(new timedAction("00:00:00 callback 4 execute-force").IsCbExForce);

            // A line without a leading offset is a comment: Timespan stays TimeSpan.MinValue and
            // ToString gives an empty string.
            timedAction blank = new timedAction("  a comment ");
            Assert.Equal(TimeSpan.MinValue, blank.Timespan);
            Assert.Equal("", blank.ToString());
        }

        [Fact]
        public void ClausesNestAndReportTheOpenOne()
        {
            new timedAction("00:00:01 auxstate 3 if");
            new timedAction("00:00:01 analogread 2 if-<-512");
            new timedAction("00:00:01 analogread 2 else");
            // else adds nothing to the stack, so the two nested clauses are the two open.
            Assert.Equal(2, timedAction.StackCount());
            Assert.Contains("analogread 2 _if else = true", timedAction.getTop());
            // Each end closes the top clause and brings the outer one back to the top.
            new timedAction("00:00:01 analogread 2 end");
            Assert.Contains("auxstate 3", timedAction.getTop());
            new timedAction("00:00:01 auxstate 3 end");
            Assert.Equal(0, timedAction.StackCount());

            // A callback clause left open is cleared with the rest of the shared clause state.
            new timedAction("00:00:00 callback 1 repeat-5");
            // Without this reset, the open callback clause would refuse the next one, as the "all
            // others have closed" case shows.
            timedAction.clearINES();
            Assert.True(new timedAction("00:00:00 callbackif 2 once").multiRepeatMode());
        }

        [Theory]
        [InlineData("00:00:01 tracks 3 stop", "button type is not valid")]
        [InlineData("00:00:01 track 3 fast", "button mode is not valid")]
        [InlineData("00:00:01 track 3 forward-1-2-3", "must not have more than 3 tokens")]
        [InlineData("00:00:01 track 33 stop", "track ID is not valid")]
        [InlineData("00:00:01 aux 97 on", "aux ID is not valid")]
        [InlineData("00:00:01 aux 3 forward", "mode string must be 'on'")]
        [InlineData("00:00:01 track 3 off", "track mode string must be 'stop'")]
        [InlineData("00:00:01 track 3 forward-120", "track power must be between 0 and 100")]
        [InlineData("00:00:01 track 3 x-inc", "inc and dec require a number")]
        [InlineData("00:00:01 track 3 140-inc", "track power increment must be a number between 0 and 100")]
        [InlineData("00:00:01 pwm 3 256", "pwm is not between 0 and 255")]
        [InlineData("00:00:01 pwm 25 1", "pwm must be between 1-16")]
        [InlineData("00:00:01 pwm 0 5", "non zero value is not valid for ID 0")]
        [InlineData("00:00:01 track 0 forward", "non stop-off button mode is not valid for ID 0")]
        [InlineData("00:00:01 program 1 off", "program stop must have ID 0")]
        [InlineData("00:00:01 callbackif 13 once", "callback ID is not valid, 1-12")]
        [InlineData("00:00:01 callback 25 once", "callback ID is not valid, 1-24")]
        [InlineData("00:00:00 callback 1 repeat-300", "time gap must be a number between 1 and 200")]
        [InlineData("00:00:00 callbackgap 1 0", "gap in seconds is not between 1 and 200")]
        [InlineData("00:00:00 callback 1 repeat|00:00:00 callbackif 2 once", "must begin a clause after all others have closed")]
        [InlineData("00:00:00 callbackif 2 once|00:00:00 callbackifnot 2 end", "callbackifnot must end a clause after this clause has opened")]
        [InlineData("00:00:00 callbackcount 2 ignore", "callbackcount must have option end or options for multiple repeats")]
        [InlineData("00:00:01 sense 4 if|00:00:02 sense 4 end", "end clause must have the same timestamp")]
        [InlineData("00:00:01 sense 4 if|00:00:01 sense 5 ifnot", "an if or ifnot clause is already started")]
        [InlineData("00:00:01 sense 4 if|00:00:02 sense 5 ignore", "commands in an if clause must all have the same timestamp")]
        [InlineData("00:00:01 sense 4 on", "button mode command is not valid for sense")]
        [InlineData("00:00:01 trackstate 2 end", "IfNotElseStack is empty")]
        [InlineData("00:00:01 auxstate 3 if|00:00:01 trackstate 2 if|00:00:01 auxstate 3 end", "top item has wrong ID number")]
        [InlineData("00:00:01 auxstate 3 if|00:00:01 trackstate 3 else", "top item has wrong IfNotElseType")]
        [InlineData("00:00:01 auxstate 3 if|00:00:01 auxstate 3 else|00:00:01 auxstate 3 else", "already in else mode")]
        [InlineData("00:00:01 callbackexp 3 on", "callbackexp must occur with if, ifnot, else or end")]
        [InlineData("00:00:01 analogread 17 if-1-2", "analogread must be between 1-16")]
        [InlineData("00:00:01 analogread 3 ifnot-<-512", "cannot use ifnot for comparisons")]
        [InlineData("00:00:01 analogread 3 if-abc-5", "not a comparison symbol or number")]
        [InlineData("00:00:01 analogread 3 if-1200-5", "Mode token 2")]
        [InlineData("00:00:01 analogread 3 if-<", "analogread, not a number")]
        [InlineData("00:00:01 analogread 3 if-<-2000", "Mode token 3")]
        [InlineData("00:00:01 analogread 3 end-5", "else or end must not have extra mode arguments")]
        public void BadLinesAreRefused(string lines, string message)
        {
            // Each line but the last must be accepted; together they build the clause state in
            // which the last line is refused.
            string[] script = lines.Split('|');
            for (int i = 0; i < script.Length - 1; i++)
                new timedAction(script[i]);
            // Only the message text is checked, not the exception type.
            Exception ex = Assert.ThrowsAny<Exception>(() => new timedAction(script[script.Length - 1]));
            Assert.Contains(message, ex.Message);
        }

        [Fact]
        public void BadOffsetThrowsFromParse()
        {
            // ThrowsAny also accepts types derived from FormatException.
            Assert.ThrowsAny<FormatException>(() => new timedAction("1:2:x track 3 stop"));
        }

        [Fact]
        public void DeepLogicValNeedsEveryOpenBlockLive()
        {
            ineStack stack = new ineStack();
            // An empty stack counts as live.
            Assert.True(stack.deepLogicVal);
            // The last argument is taken as whether the branch is live, whatever the mode; one
            // item that is not live makes the stack not live.
            stack.inePush(new ineRuntimeStackItem(buttontype.sense, 1, buttonmode._if, true));
            stack.inePush(new ineRuntimeStackItem(buttontype.auxstate, 2, buttonmode._ifnot, false));
            Assert.False(stack.deepLogicVal);
            // Else mode inverts the top item, so every open item is live again.
            stack.getLast.elseMode = true;
            Assert.True(stack.deepLogicVal);
            // The top item matches a line with the same type and ID, though that line's mode is
            // if.
            Assert.True(stack.isTaLastOnStack(new timedAction("00:00:01 auxstate 2 if")));
            stack.inePop();
            // After the pop only the live sense item is left, and else mode makes it not live.
            stack.getLast.elseMode = true;
            Assert.False(stack.deepLogicVal);
        }
    }
}
