/*
 * Drives batch work from the process command line. The two check methods look for a keyword
 * argument, and the two runners find an existing STANDARDSETS.BFP file among the arguments, read
 * it as a list of paths, and give each existing path to a StandardImportTool. Optimise then
 * optimises each tool's problems, CalculateSectionFactors writes each section factor, and both set
 * exit code 1.
 */
using System;
using ThermalUtility.ImportTools.StandardProblems;

namespace ThermalUtility.ImportTools
{
	public class Optimisation
	{
		public bool doOptimisation()
		{
			string[] args = System.Environment.GetCommandLineArgs();
			foreach (string arg in args)
			{
				// The argument is uppercased first, so any casing matches, but it must equal the
				// whole keyword, not just contain it.
				if (arg.ToUpper() == "OPTIMISATION") return true;
			}            
			return false;                
		}

		public bool doCalculateSectionFactors()
		{
			string[] args = System.Environment.GetCommandLineArgs();
			foreach (string arg in args)
			{
				if (arg.ToUpper() == "SECTIONFACTOR") return true;
			}
			return false;
		}

		public void Optimise()
		{
			string[] args = System.Environment.GetCommandLineArgs();

			string[] FilesToOpt = new string[0];
			string CustomSetsFile = "";
			string StandardSetsFile = "";

            foreach (string arg in args)
            {
                // Only arguments naming an existing file are checked, by file name alone and
                // ignoring case; a later match replaces an earlier one.
                if (System.IO.File.Exists(arg))
                {
					if (System.IO.Path.GetFileName(arg).ToUpper() == "CUSTOMSETS.BFP") CustomSetsFile = arg;

					else if (System.IO.Path.GetFileName(arg).ToUpper() == "STANDARDSETS.BFP") StandardSetsFile = arg;
				}
            }

			//The input is standard set

			System.Array.Resize<string>(ref FilesToOpt, 0);

			if (StandardSetsFile != "")
			{
				System.IO.StreamReader file = new System.IO.StreamReader(StandardSetsFile);
				int i = 0;
				while (file.EndOfStream == false)
				{
					string line = file.ReadLine();
					// Lines that name no existing file, blank ones included, are skipped, so three
					// listed paths with one missing give two entries in file order.
					if (System.IO.File.Exists(line))
					{
						System.Array.Resize<string>(ref FilesToOpt, i + 1);
						FilesToOpt[i] = line;
						i++;
					}
				}
			}
			foreach (string file in FilesToOpt)
			{
				StandardImportTool SIT = new StandardImportTool(file, 1);
				SIT.OptimiseAssignedProblems();
			}

            System.Environment.ExitCode = 1;
		}

		public void CalculateSectionFactors()
		{
			string[] args = System.Environment.GetCommandLineArgs();

			string[] FilesToOpt = new string[0];
			string CustomSetsFile = "";
			string StandardSetsFile = "";

			foreach (string arg in args)
			{
				if (System.IO.File.Exists(arg))
				{
					if (System.IO.Path.GetFileName(arg).ToUpper() == "CUSTOMSETS.BFP") CustomSetsFile = arg;

					else if (System.IO.Path.GetFileName(arg).ToUpper() == "STANDARDSETS.BFP") StandardSetsFile = arg;
				}
			}

			//The input is standard set

			System.Array.Resize<string>(ref FilesToOpt, 0);

			if (StandardSetsFile != "")
			{
				System.IO.StreamReader file = new System.IO.StreamReader(StandardSetsFile);
				int i = 0;
				while (file.EndOfStream == false)
				{
					string line = file.ReadLine();
					if (System.IO.File.Exists(line))
					{
						System.Array.Resize<string>(ref FilesToOpt, i + 1);
						FilesToOpt[i] = line;
						i++;
					}
				}
			}
			foreach (string file in FilesToOpt)
			{
				StandardImportTool SIT = new StandardImportTool(file, 1);
				SIT.WriteSectionFactor();
			}

            System.Environment.ExitCode = 1;
		}

	}
}
