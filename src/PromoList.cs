namespace PromoList
{
    class action
    {
        // Ends the running program at once and never returns, so no caller goes on to the next
        // line (in the existing-file branch that would be File.Create, emptying the file).
        public static void taskkill()
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
