/*
 * Tests the patient chat at the treatment-room level. Typing the patient's three words in order
 * passes the chat, and a word out of order gets a refusal. Stop leaves the chat and brings back
 * the conditions console. On an earlier level, chat is an unknown command. Listen polls until the
 * patient's line has finished typing and the chat no longer awaits its next phrase, so each reply
 * is checked only after the answer is complete.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ChatTests : Play
    {
        /// <summary>Waits until the patient has finished talking.</summary>
        void Listen()
        {
            WaitFor(() => Get<AutoType>("patient says").finishedMessage && !Get<PatientChatManager>("chat").waitForNextCorrectPhrase);
        }

        /// <summary>Types a reply and waits until the patient has finished answering.</summary>
        void Reply(string reply)
        {
            Do(reply);
            Listen();
        }

        /// <summary>A patient on the bed at the chat level, done introducing themself, who needs three different words.</summary>
        List<string> ChatWords()
        {
            Enter("treatmentRoomNew copy", 7);
            // Seeding just before NextPatient makes the patient drawn repeatable. The distinct
            // check that follows matters because the out-of-order case needs words[1] to differ
            // from words[0].
            Engine.Seed(1);
            List<string> words = new List<string>(NextPatient().patientChatWords);
            Assert.Equal(3, words.Distinct().Count());
            Listen();
            return words;
        }

        static string Says
        {
            get { return Shown("patient says"); }
        }

        [Fact]
        public void TheThreeWordsInOrderMakeThePatientHappyAndAWordOutOfOrderDoesNot()
        {
            List<string> words = ChatWords();
            Do("chat");
            Assert.Equal("patient chat", Shown("console title"));
            Assert.Equal("stop", Shown("option5"));

            // words[1] comes before words[0] here, so it is out of order and the patient answers
            // with a refusal.
            Reply(words[1]);
            Assert.Contains(": That's not really what I need. ", Says);
            Assert.Contains("console status: Invalid Command!", Do("zzzz"));
            // The check runs before each reply, so the chat is still not passed after two words
            // and passes only on the third.
            foreach (string word in words)
            {
                Assert.False(Stats.patientChatPassed);
                Reply(word);
            }
            Assert.EndsWith(" I feel much better now, doctor.", Says);
            Assert.True(Stats.patientChatPassed);
            // Once the chat is passed, a further word gets the status Patient happy instead of a
            // new answer.
            Assert.Contains("console status: Patient happy!", Do(words[0]));

            Do("stop", "discharge");
            Listen();
            Assert.EndsWith(": Thank you for talking to me. Goodbye!", Says);
            // Discharging the patient clears the passed flag, so the next patient starts with the
            // chat not passed.
            Assert.False(Stats.patientChatPassed);
        }

        [Fact]
        public void StopLeavesTheChatAndNormalCommandsOrReplyingWhileThePatientTalksAreRefused()
        {
            List<string> words = ChatWords();
            Do("chat");
            Assert.Contains("console status: stop patient chat to use normal commands!", Do("1"));
            Assert.Empty(Get<GetPlayerInputRegex>("console").thisPatientDiagnosis);

            Do(words[0]);
            // No Listen follows words[0], so the patient is still answering and the next reply is
            // refused.
            Assert.Contains("console status: patient still talking!", Do(words[1]));
            Reply("stop");
            Assert.EndsWith(": Oh... alright then.", Says);
            Assert.Equal("conditions", Shown("console title"));
            Assert.Contains("console status: Condition selected", Do("1"));

            Do("chat");
            Reply(words[1]);
            // words[0] was accepted before stop, so words[1] being accepted here shows that the
            // chat keeps its progress across stop and a new chat.
            Assert.DoesNotContain("not really", Says);
        }


        [Fact]
        public void ThereIsNoChatBeforeItsLevel()
        {
            // Level 6 is one below the level ChatWords enters, so chat is not yet a command there.
            Enter("treatmentRoomNew copy", 6);
            NextPatient();
            Assert.Contains("console status: Invalid Command!", Do("chat"));
        }
    }
}
