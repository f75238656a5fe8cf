// Stand-in: temporary entry point until the Android host launcher lands.
public static class Program { static void Main() { } }
