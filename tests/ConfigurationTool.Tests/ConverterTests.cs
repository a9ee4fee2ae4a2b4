/*
 * Calls each of the tool's value converters directly through Convert and ConvertBack, passing a
 * null parameter and culture unless a case needs a parameter. The expected results are localized
 * Admin texts, WPF colours, visibilities and font weights. The cases also pin down how each
 * converter treats null, unknown or wrongly typed input, and these rules differ from one converter
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GalreTia.Gateway.ConfigurationTool.Converters;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using GalreTia.WPF.Converters;
using Xunit;
using Binding = System.Windows.Data.Binding;
using MediaColor = System.Windows.Media.Color;
using MediaColors = System.Windows.Media.Colors;

namespace Tests.ConfigurationTool
{
    /// <summary>In the Gateway collection: it reads the tool's one model, and its first data contract
    /// reads a configuration section, which Mono's configuration loads unsafely beside the WCF host.</summary>
    [Collection("Gateway")]
    public class ConverterTests
    {
        [Fact]
        public void BackupTypeToBooleanComparesWithTheTarget()
        {
            var equal = new BackupTypeToBooleanConverter { TargetBackupType = DatabaseBackupType.Manual };
            // With IsEqualToTargetBackupType set to false the result is inverted, so Automatic
            // compared with the Manual target gives true.
            var unequal = new BackupTypeToBooleanConverter { TargetBackupType = DatabaseBackupType.Manual, IsEqualToTargetBackupType = false };
            Assert.Equal(true, equal.Convert(DatabaseBackupType.Manual, typeof(bool), null, null));
            Assert.Equal(true, unequal.Convert(DatabaseBackupType.Automatic, typeof(bool), null, null));
            // A string is not a DatabaseBackupType, so it gives false even under the inverted
            // rule.
            Assert.Equal(false, unequal.Convert("Automatic", typeof(bool), null, null));
            // Binding.DoNothing tells WPF to leave the bound source unchanged, so the converter
            // works one way only.
            Assert.Same(Binding.DoNothing, equal.ConvertBack(true, typeof(DatabaseBackupType), null, null));
        }

        [Fact]
        public void BackupTypeToStringGivesTheRestoreLabel()
        {
            var c = new BackupTypeToStringConverter();
            Assert.Equal(Admin.FactorySettingsRestore, c.Convert(DatabaseBackupType.Factory, typeof(string), null, null));
            // Null input gives "?" instead of a label.
            Assert.Equal("?", c.Convert(null, typeof(string), null, null));
        }

        [Fact]
        public void ExceptionConverterFallsBackToTheTypeName()
        {
            var c = new ExceptionConverter();
            // With no exception there is no text, which lets a bound error label stay empty.
            Assert.Equal("", c.Convert(null, typeof(string), null, null));
            // An exception built without a message is expected to show as "ERROR: " followed by
            // its full type name.
            Assert.Equal("ERROR: System.TimeoutException", c.Convert(new TimeoutException(), typeof(string), null, null));
        }

        [Fact]
        public void HasChangedConverterRefusesOtherItems()
        {
            // This is the single model shared by the whole collection, so it may hold state left
            // by other tests.
            var model = GalreTia.Gateway.ConfigurationTool.Model.Model.Instance;
            var backup = new GalreTia.Gateway.ConfigurationTool.Model.Library.DatabaseBackup { Data = new DatabaseBackup() };
            // For a FontWeight target, a backup paired with the model is shown in bold.
            Assert.Equal(FontWeights.Bold, new HasChangedConverter().Convert(new object[] { backup, model }, typeof(FontWeight), null, null));
            // Both a first item that is not a known library item and a missing second value are
            // refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => new HasChangedConverter().Convert(new object[] { "x", model }, typeof(bool), null, null));
            Assert.Throws<ArgumentException>(() => new HasChangedConverter().Convert(new object[] { backup }, typeof(bool), null, null));
        }

        [Fact]
        public void MediaColorConverterKeepsTheChannels()
        {
            var c = new MediaColorConverter();
            // Color here is the contract type with Alpha, Red, Green and Blue members, and each
            // channel must map one to one in both directions.
            var media = (MediaColor)c.Convert(new Color { Alpha = 1, Red = 2, Green = 3, Blue = 4 }, typeof(MediaColor), null, null);
            Assert.Equal(MediaColor.FromArgb(1, 2, 3, 4), media);
            var back = (Color)c.ConvertBack(media, typeof(Color), null, null);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, new[] { back.Alpha, back.Red, back.Green, back.Blue });
        }

        [Fact]
        public void SqlInstanceConverterShowsTheInstance()
        {
            var c = new SqlInstanceConverter();
            // The instance name is the part after the backslash, upper-cased, so
            // "(local)\sqlexpress" gives "SQLEXPRESS". A name without a backslash is simply
            // upper-cased, so "gateway" gives "GATEWAY".
            Assert.Equal("SQLEXPRESS", c.Convert(@"(local)\sqlexpress", typeof(string), null, null));
            Assert.Equal("GATEWAY", c.Convert("gateway", typeof(string), null, null));
            // ConvertBack puts "(LOCAL)\" in front of the instance name.
            Assert.Equal(@"(LOCAL)\GATEWAY", c.ConvertBack("GATEWAY", typeof(string), null, null));
        }

        [Fact]
        public void StatusConverterGivesColourVisibilityAndText()
        {
            var c = new StatusConverter();
            Assert.Equal(MediaColors.DarkGreen, c.Convert(State.Running, typeof(MediaColor), null, null));
            Assert.Equal(MediaColors.DarkGray, c.Convert(State.Ambiguous, typeof(MediaColor), null, null));
            // For a Visibility target the parameter names the state that is shown, so Stopped
            // matches "Stopped" and gives Visible. With no parameter, Ambiguous gives Collapsed.
            Assert.Equal(Visibility.Visible, c.Convert(State.Stopped, typeof(Visibility), "Stopped", null));
            Assert.Equal(Visibility.Collapsed, c.Convert(State.Ambiguous, typeof(Visibility), null, null));
            Assert.Equal("Stopping", c.Convert(State.StopPending, typeof(string), null, null));
            // A value that is not a State gives an empty string.
            Assert.Equal("", c.Convert(42, typeof(string), null, null));
        }

        [Fact]
        public void TeamRoleConverterLocalizesRolesBothWays()
        {
            var c = new TeamRoleConverter();
            // The roles are localized element by element, and their order is kept.
            Assert.Equal(new List<string> { Admin.Subscriber, Admin.Contributor, Admin.Administrator }, c.Convert(new[] { TeamMemberRole.Subscriber, TeamMemberRole.Contributor, TeamMemberRole.Administrator }, typeof(object), null, null));
            Assert.Equal(TeamMemberRole.Contributor, c.ConvertBack(Admin.Contributor, typeof(TeamMemberRole), null, null));
            // Null converts back to Subscriber, but unknown text such as "Boss" throws, unlike
            // UserRoleConverter below.
            Assert.Equal(TeamMemberRole.Subscriber, c.ConvertBack(null, typeof(TeamMemberRole), null, null));
            Assert.Throws<NotImplementedException>(() => c.ConvertBack("Boss", typeof(TeamMemberRole), null, null));
        }

        [Fact]
        public void TimeStampConverterShowsUtcInLocalTime()
        {
            // A time of Unspecified kind is read as UTC and shown in local time as "yyyy-MM-dd
            // HH:mm".
            var utc = new DateTime(2020, 5, 6, 12, 30, 0, DateTimeKind.Unspecified);
            Assert.Equal(DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm"), new TimeStampConverter().Convert(utc, typeof(string), null, null));
            // A target type of object is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => new TimeStampConverter().Convert(utc, typeof(object), null, null));
        }

        [Fact]
        public void UserRoleConverterLocalizesEveryRole()
        {
            var c = new UserRoleConverter();
            // Enum.GetValues returns the values in numeric order, so the expected list follows
            // that order.
            var roles = (UserRole[])Enum.GetValues(typeof(UserRole));
            Assert.Equal(new List<string> { Admin.Administrator, Admin.Contributor, Admin.Subscriber, Admin.Banned }, c.Convert(roles, typeof(object), null, null));
            Assert.Equal(UserRole.Banned, c.ConvertBack(Admin.Banned, typeof(UserRole), null, null));
            // Unknown text falls back to Subscriber, and null converts back to Banned.
            Assert.Equal(UserRole.Subscriber, c.ConvertBack("Boss", typeof(UserRole), null, null));
            Assert.Equal(UserRole.Banned, c.ConvertBack(null, typeof(UserRole), null, null));
        }

        [Fact]
        public void InvertedBooleanToVisibilityConverterInverts()
        {
            var c = new InvertedBooleanToVisibilityConverter();
            Assert.Equal(Visibility.Collapsed, c.Convert(true, typeof(Visibility), null, null));
            // Any visibility other than Visible, here Hidden, converts back to true.
            Assert.Equal(true, c.ConvertBack(Visibility.Hidden, typeof(bool), null, null));
            Assert.Equal(false, c.ConvertBack(Visibility.Visible, typeof(bool), null, null));
        }
    }
}
