/*
 * The library example (host, not part of the game): started with --example.
 */
public static class LibraryExample
{
    public static void Run()
    {
    }
}
