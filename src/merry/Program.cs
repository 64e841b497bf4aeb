namespace merry
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (merry game = new merry())
            {
                game.Run();
            }
        }
    }
#endif
}
