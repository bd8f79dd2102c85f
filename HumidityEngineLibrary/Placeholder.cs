namespace HumidityEngineLibrary { public class Placeholder { public static int One() { return 1; } } }
