/*
 * Keeps one sorted, lazily built registry of tool instances and answers which of them apply to an
 * opened package. GamesaveTools and ProfileTools build the registry on first use and return fresh
 * arrays filtered by ToolType. Packages are matched in two ways: profile tools match when their
 * title id plus .gpd exists in the package's filesystem, and gamesave tools match when their title
 * id equals the package's, ignoring case. Registry instances serve only as templates: wherever a
 * match is confirmed or returned, a new instance of the same type is made with
 * Activator.CreateInstance, which needs a public parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Tools.Gamesave;
using Modio.Core.Xbox;
using System.Windows.Forms;
using Modio.Tools.Profile;

namespace Modio.Tools
{
    public class ToolList
    {
        /// <summary>
        /// An empty list is treated as not yet built, so clearing it makes the next getter call
        /// rebuild it.
        /// </summary>
        private static List<Tool> tools = new List<Tool>();

        /// <summary>
        /// Each tool's constructor runs here during the first registry access; the local list
        /// shadows the static field until the final assignment.
        /// </summary>
        private static void CreateList()
        {
            // Create tools; the list is published only once it is complete and sorted

            List<Tool> tools = new List<Tool>();

            tools.Add(new GearsOfWar3());
            tools.Add(new Halo4Campaign());
            tools.Add(new HaloAnniversary());
            tools.Add(new Gamesave.HaloReach());
            tools.Add(new GTAIV());
            tools.Add(new BioShock2());
            tools.Add(new MotocrossMadness());
            tools.Add(new CoD4());
            tools.Add(new MW2());
            tools.Add(new MW3());
            tools.Add(new BioshockInfnite());
            tools.Add(new Halo3ODST());
            tools.Add(new YuGiOh());
            tools.Add(new NarutoStorm3());
            tools.Add(new TombRaider());
            tools.Add(new Crackdown());
            tools.Add(new Crackdown2());
            tools.Add(new DmC5());
            tools.Add(new SleepingDogs());
            tools.Add(new MetalGearRising());
            tools.Add(new DeadSpace3());
            tools.Add(new Gamesave.GearsOfWarJudgement());
            tools.Add(new NinjaGaidenRazorsEdge());
            tools.Add(new InjustiveGodsAmoungUs());
            tools.Add(new DeadIslandRiptide());
            tools.Add(new PortalStillAlive());
            tools.Add(new Monaco());
            tools.Add(new ResidentEvilRevelations());
            tools.Add(new CoJGunslinger());
            tools.Add(new RememberMe());
            tools.Add(new JustCause2());
            tools.Add(new PainKiller());
            tools.Add(new FalloutNV());

            // Profile Tools

            tools.Add(new Profile.HaloReach());
            tools.Add(new ScaredCitadel());
            tools.Add(new Profile.Deadpool());
            tools.Add(new Payday2());
            tools.Add(new SCBlacklist());
            tools.Add(new SaintRow4());
            tools.Add(new GTAV());
            tools.Add(new CharlieMurder());
            tools.Add(new CoDGhosts());
            tools.Add(new HowToSurvive());
            tools.Add(new DeadRising2());
            tools.Add(new DarkSouls2());
            tools.Add(new AssassinsCreedIII());
            tools.Add(new AssassinsCreed4());
            tools.Add(new AssassinsCreedLiberations());
            tools.Add(new AssassinsCreedBrotherhood());
            tools.Add(new CastlevaniaLotS2());
            tools.Add(new Borderlands());
            tools.Add(new DiRT3());
            tools.Add(new DiRTShowdown());
            tools.Add(new TrialsFusion());
            tools.Add(new YuGiOhMD());
            tools.Add(new ChildofLight());
            tools.Add(new AchievementUnlocker());
            tools.Add(new GamerpictureChanger());

            tools.Add(new Spiderman2());
            tools.Add(new TheWalkingDead());
            tools.Add(new Skyrim());
            tools.Add(new Gamesave.BlackOps2());
            tools.Add(new Profile.BlackOps2());
            tools.Add(new Forza3());
            tools.Add(new FEAR2());
            tools.Add(new Diablo3());
            tools.Add(new Profile.GearsOfWarJudgement());
            tools.Add(new NeedForSpeedRivals());
            tools.Add(new GRID2());
            tools.Add(new AssassinsCreedRevelations());
            tools.Add(new FarCry3BloodDragon());
            tools.Add(new Thief());
            tools.Add(new GearsOfWar2());
            tools.Add(new NBA2K13());
            tools.Add(new NBA2K14());
            tools.Add(new ResientEvilORC());
            tools.Add(new Crysis2());

            // Sorting uses Tool's default comparison, so the order both getters return comes from
            // Tool, not from the order of the Add calls above.
            tools.Sort();
            ToolList.tools = tools;
        }

        public static Tool[] GamesaveTools
        {
            get
            {
                // The first access from either getter builds the registry, and later calls reuse
                // it.
                if (tools.Count == 0) CreateList();

                // A new array is built on every read, so callers can't change the registry's
                // contents through it; the instances inside are still the shared ones.
                List<Tool> gamesaveTools = new List<Tool>();

                for (int i = 0; i < tools.Count; i++)
                {
                    if (tools[i].ToolType == Tool.ToolTypes.Gamesave)
                    {
                        gamesaveTools.Add(tools[i]);
                    }
                }

                return gamesaveTools.ToArray();
            }
        }

        /// <summary>
        /// Works like GamesaveTools but keeps only Profile tools; a tool of any other type appears
        /// in neither getter.
        /// </summary>
        public static Tool[] ProfileTools
        {
            get
            {
                if (tools.Count == 0) CreateList();

                List<Tool> profileTools = new List<Tool>();

                for (int i = 0; i < tools.Count; i++)
                {
                    if (tools[i].ToolType == Tool.ToolTypes.Profile)
                    {
                        profileTools.Add(tools[i]);
                    }
                }

                return profileTools.ToArray();
            }
        }

        public static string ToolListMessage
        {
            get
            {
                return "View the list of games that can be modified by clicking the button below.";
            }
        }

        /// <summary>
        /// Answers whether any tool applies to the package, without returning one.
        /// </summary>
        public static bool ToolExists(Package package)
        {
            if (package.IsProfile)
            {
                Tool[] profiles = ProfileTools;

                // A profile tool matches when the package holds a file named by its upper-cased
                // title id plus .gpd, e.g. title id abc1 looks for ABC1.gpd; the first match
                // returns true without calling VerifyPackage, unlike in GetTools.
                for (int i = 0; i < profiles.Length; i++)
                    if (package.Filesystem.FileExists(profiles[i].TitleId.ToUpper() + ".gpd")
                        && profiles[i].ToolType == Tool.ToolTypes.Profile)
                    {
                        return true;
                    }

                return false;
            }
            else
            {
                Tool[] gamesaveTools = GamesaveTools;

                // Gamesave title ids are compared through ToLower; a match counts only once a new
                // instance's VerifyPackage accepts the package, and if it doesn't, later matching
                // tools are still tried.
                for (int i = 0; i < gamesaveTools.Length; i++)
                    if (gamesaveTools[i].TitleId.ToLower() == package.TitleId.ToLower()
                        && gamesaveTools[i].ToolType == Tool.ToolTypes.Gamesave)
                    {
                        // Check for required files
                        Tool tool = ((Tool)Activator.CreateInstance(gamesaveTools[i].GetType()));
                        if (tool.VerifyPackage(package))
                        {
                            return true;
                        }
                    }
            }
            return false;
        }

        /// <summary>
        /// Matches on title id alone and never calls VerifyPackage, so it can report true for a
        /// package that ToolExists rejects.
        /// </summary>
        public static bool ToolExistsForTitle(string titleid)
        {
            Tool[] gamesaveTools = GamesaveTools;

            for (int i = 0; i < gamesaveTools.Length; i++)
                if (gamesaveTools[i].TitleId.ToLower() == titleid.ToLower()
                    && gamesaveTools[i].ToolType == Tool.ToolTypes.Gamesave)
                {
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Returns new tool instances ready to open the package, or an empty array when none apply.
        /// </summary>
        public static Tool[] GetTools(Package package)
        {
            if (package.IsProfile)
            {
                Tool[] profiles = ProfileTools;
                List<Tool> result = new List<Tool>();

                // Every profile tool with a matching .gpd file and a passing VerifyPackage is
                // returned, so one profile can yield several tools.
                for (int i = 0; i < profiles.Length; i++)
                    if (package.Filesystem.FileExists(profiles[i].TitleId.ToUpper() + ".gpd") && 
                        profiles[i].ToolType == Tool.ToolTypes.Profile)
                    {
                        Tool tool = ((Tool)Activator.CreateInstance(profiles[i].GetType()));
                        if (tool.VerifyPackage(package))
                        {
                            // A second instance is made for the result, so the instance
                            // VerifyPackage ran on is discarded rather than returned.
                            result.Add((Tool)Activator.CreateInstance(profiles[i].GetType()));
                        }
                    }

                return result.ToArray();
            }
            else
            {
                Tool[] gamesaveTools = GamesaveTools;

                // A gamesave package yields at most one tool: the first in sorted order whose
                // VerifyPackage passes.
                for (int i = 0; i < gamesaveTools.Length; i++)
                    if (gamesaveTools[i].TitleId.ToLower() == package.TitleId.ToLower()
                        && gamesaveTools[i].ToolType == Tool.ToolTypes.Gamesave)
                    {
                        // Check for required files
                        Tool tool = ((Tool)Activator.CreateInstance(gamesaveTools[i].GetType()));
                        if (tool.VerifyPackage(package))
                        {
                            return new Tool[] { ((Tool)Activator.CreateInstance(gamesaveTools[i].GetType())) };
                        }
                    }
            }

            // Reached only when a gamesave package has no verified match, because the profile
            // branch always returns earlier.
            return new Tool[] { };
        }
    }
}
