// Plain stand-in for the standard fire sets of the BSThermics thermal-analysis library (not in
// the repo and not served; nothing in the repo shows their file format or design rules). It reads
// a set's name and problem names and records each requested operation in "<set file>.log".
using System;
using System.Collections.Generic;
using System.IO;

namespace BSThermics.Standard
{
    public class StandardFireProblem
    {
        public string Name { get; set; }
    }

    public class StandardReadError
    {
        public int ParentIndex { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// File: a first line "[StandardFireSet]", then "Name=..." and one "Problem=..." line per
    /// problem. A problem without a name is a missing property.
    /// </summary>
    public class StandardFireSet
    {
        private string _File;
        private volatile bool _Terminate;

        public string Name { get; set; }
        public List<StandardFireProblem> FireProblems { get; private set; }
        public bool HasMissingProperties { get; private set; }

        public List<StandardReadError> Read(string file)
        {
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0 || lines[0].Trim() != "[StandardFireSet]")
                throw new InvalidDataException("Not a standard fire set: " + file);
            _File = file;
            Name = Path.GetFileNameWithoutExtension(file);
            FireProblems = new List<StandardFireProblem>();
            var errors = new List<StandardReadError>();
            foreach (string line in lines)
            {
                if (line.StartsWith("Name=")) Name = line.Substring(5).Trim();
                if (!line.StartsWith("Problem=")) continue;
                FireProblems.Add(new StandardFireProblem { Name = line.Substring(8).Trim() });
                if (FireProblems[FireProblems.Count - 1].Name.Length == 0)
                    errors.Add(new StandardReadError { ParentIndex = FireProblems.Count - 1, Message = "The problem has no name." });
            }
            HasMissingProperties = errors.Count > 0;
            return errors;
        }

        public void Solve(int index) { Record("Solve", index); }
        public void OptimiseThickness(int index) { Record("OptimiseThickness", index); }
        public void WriteSectionFactor(int index) { Record("WriteSectionFactor", index); }
        public void AskCalculationTermination() { _Terminate = true; }

        private void Record(string operation, int index)
        {
            if (_Terminate) throw new OperationCanceledException();
            File.AppendAllText(_File + ".log", operation + " " + FireProblems[index].Name + Environment.NewLine);
        }
    }
}
