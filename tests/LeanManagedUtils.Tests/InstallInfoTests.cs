using System;
using System.IO;
using LeanManagedUtils.Logging;
using Microsoft.Win32;
using Xunit;

namespace LeanManagedUtils.Tests
{
    /// <summary>
    /// The install folder the per-user registry names; InstallInfo caches it for the process, so
    /// every test that needs it shares this one.
    /// </summary>
    public sealed class InstallFixture : IDisposable
    {
        private readonly TempFolder m_folder = new TempFolder();
        private readonly RegistryScratch m_registry = new RegistryScratch();

        public InstallFixture()
        {
            m_registry.SetValue(RegistryHive.CurrentUser, @"Software\DalmeDex\OfficePlugin", "InstallationPath", m_folder.Path);
        }

        public string InstallFolder => m_folder.Path;

        public void Dispose()
        {
            m_registry.Dispose();
            m_folder.Dispose();
        }
    }

    [CollectionDefinition("install")]
    public class InstallCollection : ICollectionFixture<InstallFixture>
    {
    }

    [Collection("install")]
    public class InstallInfoTests
    {
        private readonly InstallFixture m_install;

        public InstallInfoTests(InstallFixture install)
        {
            m_install = install;
        }

        [Fact]
        public void InstallLocation_ComesFromThePerUserRegistry()
        {
            Assert.Equal(m_install.InstallFolder, InstallInfo.InstallLocation());
            Assert.False(InstallInfo.IsXP);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        [InlineData(2, false)]
        public void SystemSetup_OnlyTheValueOneCounts(int value, bool expected)
        {
            using (var registry = new RegistryScratch())
            {
                registry.SetValue(RegistryHive.CurrentUser, @"Software\DalmeDex", "SystemInstall", value);
                Assert.Equal(expected, InstallInfo.SystemSetup());
            }
        }

        [Fact]
        public void AllUsersSetup_FollowsTheMachineKey_WhateverItsCase()
        {
            bool before = InstallInfo.AllUsersSetup();
            using (var registry = new RegistryScratch())
            {
                registry.CreateKey(RegistryHive.LocalMachine, @"SOFTWARE\DalmeDex\OfficePlugin");
                Assert.True(InstallInfo.AllUsersSetup());
            }
            Assert.False(before);
            Assert.False(InstallInfo.AllUsersSetup());
        }
    }

    [Collection("install")]
    public class BasicConfigurationTests : IDisposable
    {
        private readonly string m_configPath;

        public BasicConfigurationTests(InstallFixture install)
        {
            m_configPath = Path.Combine(install.InstallFolder, BasicConfiguration.ConfigFileName);
        }

        public void Dispose()
        {
            File.Delete(m_configPath);
        }

        [Fact]
        public void VerboseMode_SavedInTheInstallFolder_ReadsBackAfterReload()
        {
            var configuration = new BasicConfiguration();
            Assert.Equal(LoggerSettings.LogMode.Default, configuration.GetCurrentLogMode());
            configuration.ApplyLogMode(LoggerSettings.LogMode.Verbose);
            configuration.Save();

            Assert.True(File.Exists(m_configPath));
            Assert.Equal(LoggerSettings.LogMode.Verbose, new BasicConfiguration().GetCurrentLogMode());
        }

        [Fact]
        public void DebugOutput_IsItsOwnRule_AndLeavesTheLogModeAlone()
        {
            var configuration = new BasicConfiguration();
            configuration.SetDebugOutput(true);
            configuration.Save();

            var reloaded = new BasicConfiguration();
            Assert.Equal(LoggerSettings.LogMode.Verbose, reloaded.GetDebugOutput());
            Assert.Equal(LoggerSettings.LogMode.Default, reloaded.GetCurrentLogMode());

            reloaded.ApplyLogMode(LoggerSettings.LogMode.Default);
            reloaded.SetDebugOutput(false);
            Assert.Equal(LoggerSettings.LogMode.Default, reloaded.GetDebugOutput());
        }

        [Fact]
        public void ExistingConfig_OnlyItsFileRulesChangeLevel()
        {
            File.WriteAllText(m_configPath,
                "<nlog xmlns='http://www.nlog-project.org/schemas/NLog.xsd' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
                "<targets><target xsi:type='File' name='f' fileName='x.log'/><target xsi:type='OutputDebugString' name='d'/></targets>" +
                "<rules><logger name='Sync*' minlevel='Warn' writeTo='f'/><logger name='*' minlevel='Error' writeTo='d'/></rules></nlog>");

            var configuration = new BasicConfiguration();
            Assert.Equal(LoggerSettings.LogMode.Default, configuration.GetCurrentLogMode());
            Assert.Equal(LoggerSettings.LogMode.Verbose, configuration.GetDebugOutput());
            configuration.ApplyLogMode(LoggerSettings.LogMode.Verbose);
            configuration.Save();

            string saved = File.ReadAllText(m_configPath);
            Assert.Contains("name=\"Sync*\" minlevel=\"Trace\"", saved);
            Assert.Contains("minlevel=\"Error\" writeTo=\"d\"", saved);
        }

        [Fact]
        public void MinimalLogs_ResetAVerboseConfig()
        {
            var configuration = new BasicConfiguration();
            configuration.ApplyLogMode(LoggerSettings.LogMode.Verbose);
            configuration.SetDebugOutput(true);
            configuration.ConfigureMinimalLogs();
            configuration.Save();

            var reloaded = new BasicConfiguration();
            Assert.Equal(LoggerSettings.LogMode.Default, reloaded.GetCurrentLogMode());
            Assert.Equal(LoggerSettings.LogMode.Default, reloaded.GetDebugOutput());
        }
    }
}
