using System.Data.Objects.DataClasses;

// The entity classes in nornelio.data are mapped through their Edm attributes; the object context
// only looks for such classes in an assembly that carries this attribute.
[assembly: EdmSchema]
