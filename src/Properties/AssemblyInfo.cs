using System.Runtime.CompilerServices;

// The tests call the enclosure calculations (internal) the way MainVM does.
[assembly: InternalsVisibleTo("OVRAT-Project.Tests")]
