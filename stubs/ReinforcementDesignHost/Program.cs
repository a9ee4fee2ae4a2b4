// Stand-in for the desktop program (not in the repo) that embeds 035's ReinforcementDesignApp. The
// client looks for its companion program beside the entry program ("Reinforcement Design\
// diamonds-rd.exe"), so code that uses the client runs in a domain started by this program; it
// does nothing itself.
static class Program
{
    static void Main() { }
}
