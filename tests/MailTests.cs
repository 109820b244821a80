/*
 * The inbox is checked by bringing in chosen days' mail and clicking through it: the new-mail
 * count, paging, the autosave on arrival, reply keywords and the choices they make. Arrive stacks
 * each day's mail onto one PlayerStats before the inbox is built. Open finds a subject on any
 * page.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MailTests : Play
    {
        /// <summary>The inbox once each of those days' mail has come in, as each day's end adds it.</summary>
        void Arrive(params int[] days)
        {
            // The inbox is built on the return to mail, so the mail is loaded in the guide scene
            // first.
            Enter("DiagnoseScene", 0);
            foreach (int day in days)
            {
                // LoadEmails uses the current level, so each day is set before its mail is loaded.
                Stats.level = day;
                Stats.LoadEmails();
            }
            Do("click back to mail");
        }

        /// <summary>Clicks the email with that subject, paging on from the first page until it shows.</summary>
        void Open(string subject)
        {
            // The first loop clicks back up to five times until page "01" shows. The second checks
            // all five slots of each page, clicking next after each page, for at most five pages.
            for (int page = 0; page < 5 && Shown("page") != "01"; page++) Do("click back");
            for (int page = 0; page < 5; page++, Do("click next"))
                for (int i = 1; i <= 5; i++)
                    if (Shown("email" + i + " subject") == subject)
                    {
                        Do("click email" + i);
                        return;
                    }
            Assert.Fail(subject + " is not in the inbox");
        }

        [Fact]
        public void TheInboxCountsNewEmailsPreviewsAClickAndPagesFiveAtATime()
        {
            Arrive(1, 2, 3);
            // The mail for days 1 to 3 makes six new emails, two pages of five.
            Assert.Equal("Welcome , you have <color=lime>6</color> new emails", Shown("welcome"));
            Assert.Equal("02", Shown("pages"));
            Assert.Equal("Favour", Shown("email1 subject"));

            // Opening an email marks it read and drops the count from 6 to 5. Opening it again
            // does not drop it further.
            Do("click email2");
            Assert.Contains("The glucose scanner and the graph are online.", Shown("body"));
            Assert.Contains("<color=lime>5</color>", Shown("welcome"));
            Do("click email2");
            Assert.Contains("<color=lime>5</color>", Shown("welcome"));

            Do("click next");
            Assert.Equal("02", Shown("page"));
            Assert.Equal("Quick question", Shown("email1 subject"));
            // The second page holds one email, so slot 2 shows " " and the next button is gone.
            Assert.Equal(" ", Shown("email2 subject"));
            Assert.Null(GameObject.Find("next"));
            // Clicking the empty slot leaves the first email's body shown.
            Do("click email1", "click email2");
            Assert.Contains("Can you cover my shift tomorrow", Shown("body"));
            Assert.Contains("<color=lime>4</color>", Shown("welcome"));

            Do("click back");
            Assert.Equal("01", Shown("page"));
            Assert.Equal("Favour", Shown("email1 subject"));
        }

        [Fact]
        public void ArrivingAutosavesUnlessReachedByLevelSelect()
        {
            NewGame();
            // Reaching the inbox in a new game writes sors.dat and logs the save.
            Assert.True(File.Exists(Path.Combine(saves, "sors.dat")));
            Assert.Contains("saving: game saved", Do("wait 3"));

            File.Delete(Path.Combine(saves, "sors.dat"));
            // With levelSelect set, coming back to mail writes no save.
            Stats.levelSelect = true;
            Do("click diagnosis guide", "click back to mail");
            Assert.False(File.Exists(Path.Combine(saves, "sors.dat")));
        }

        [Fact]
        public void ARowMissingPartsGivesABlankBodyRatherThanAnError()
        {
            // A row with a missing part gives a body of " ", whether parsed from text or built
            // from an empty string and 0.
            Assert.Equal(" ", new Email("Hello,Dear player").body);
            Assert.Equal(" ", new Email("", 0).body);
        }

        [Fact]
        public void AKeywordReplyShowsItsRewardAndQueuesItsEmailThenWrongOrSecondRepliesAreRefused()
        {
            NewGame();
            Do("click email2");
            // A word that is not a keyword queues nothing.
            Assert.Contains("reply error: Invalid Command!", Do("maybe"));
            Assert.Empty(Stats.choiceEmailsToAdd);

            Do("yes");
            Assert.EndsWith("\n>Great - I will send you something.", Shown("chat"));
            Assert.Contains("Thanks for covering.", Assert.Single(Stats.choiceEmailsToAdd).body);
            Assert.Contains("reply error: You've already replied to this!", Do("no"));
            // Two seconds later the reply error text has been blanked.
            Assert.Contains("reply error:  ", Do("wait 2"));
        }

        [Fact]
        public void TheSecondKeywordQueuesItsOwnEmailAndTheReplyIsRememberedAcrossScenes()
        {
            NewGame();
            Do("click email2", "no");
            Assert.EndsWith(">Oh well.", Shown("chat"));
            Assert.Equal("Your reply was noted.", Assert.Single(Stats.choiceEmailsToAdd).body);

            Do("click diagnosis guide", "click back to mail", "click email2");
            Assert.Contains("reply error: You've already replied to this!", Do("yes"));
            Assert.Single(Stats.choiceEmailsToAdd);
        }

        [Fact]
        public void SpecialChoicesUpgradeTakeASideSkipTheHackAndChangeTheObjectives()
        {
            // The mail for days 4, 8 and 11 holds the choice emails opened below.
            Arrive(4, 8, 11);
            Open("Upgrade");
            Do("bed");
            Assert.Equal(1.5f, Stats.bedMovementSpeed);
            Open("Offer");
            Do("join");
            Assert.True(Stats.sideWithHacker);
            Open("Warning");
            Do("skip");
            Assert.True(Stats.skipHackerLevel);
            Open("Extra patients");
            Do("double");
            Assert.EndsWith(">Two extra patients added.", Shown("chat"));
            Assert.Empty(Stats.choiceEmailsToAdd);

            Do("click treatment room", "wait 2");
            WaitFor(() => GameObject.Find("target text") != null && Get<AutoType>("target text").finishedMessage);
            // The "double" choice raises the day's patients to see to 5.
            Assert.StartsWith("day target:\npatients to see: 5\n", Shown("target text"));
        }
    }
}
