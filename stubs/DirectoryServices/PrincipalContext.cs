// Stand-in for the Active Directory domain that signs staff in: no domain can be reached here, so
// PrincipalContext checks the staff id and password against accounts.txt, shipped beside this assembly.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain,
        ApplicationDirectory
    }

    public class PrincipalContext : IDisposable
    {
        // The domain named here is not reached: every context checks the same accounts.txt.
        public PrincipalContext(ContextType contextType, string name)
        {
        }

        /// <summary>
        /// True when accounts.txt holds a line "staffId password" for these credentials.
        /// </summary>
        public bool ValidateCredentials(string userName, string password)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "accounts.txt");
            return File.ReadLines(path)
                .Where(line => !line.StartsWith('#'))
                .Select(line => line.Split(' ', 2, StringSplitOptions.TrimEntries))
                .Any(parts => parts.Length == 2
                    && string.Equals(parts[0], userName, StringComparison.OrdinalIgnoreCase)
                    && parts[1] == password);
        }

        public void Dispose()
        {
        }
    }
}
