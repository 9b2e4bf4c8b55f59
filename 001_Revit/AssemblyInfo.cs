// The add-in's internal classes (PIC and others) are reached by its tests.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DALVAVAN.Tests")]
