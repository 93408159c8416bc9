/*
 * Loads the conceptual model embedded in the data assembly as the resource "renranor.csdl" and
 * checks it against the entity classes by reflection. The checks run from the outside in: the
 * container's name and entity set names, then the entity type names, then each property that
 * carries EdmScalarPropertyAttribute against the CSDL property of the same name.
 */
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Reflection;
using System.Xml;
using nornelio.data;
using Xunit;

namespace nornelio.tests
{
    /// <summary>
    /// The CSDL shipped in the program loads, and its types and properties are the
    /// entity classes' own.
    /// </summary>
    public class datamodeltests
    {
        [Fact]
        public void csdlloadsandmatchestheentityclasses()
        {
            Assembly program = typeof(renranorEntities).Assembly;
            EdmItemCollection items;
            using (XmlReader reader = XmlReader.Create(program.GetManifestResourceStream("renranor.csdl")))
            {
                // Building the item collection parses and validates the CSDL, so a malformed model
                // fails here before any assertion runs.
                items = new EdmItemCollection(new[] { reader });
            }

            EntityContainer container = items.GetItems<EntityContainer>().Single();
            Assert.Equal("renranorEntities", container.Name);
            // Both sides are sorted, so the order of sets in the CSDL does not matter, but any
            // extra or missing set fails.
            Assert.Equal(new[] { "confs", "fields", "hosts", "langs", "lists", "visits" }, container.BaseEntitySets.Select(s => s.Name).OrderBy(n => n));

            Type[] classes = { typeof(conf), typeof(field), typeof(host), typeof(lang), typeof(list), typeof(visit) };
            Assert.Equal(classes.Select(c => c.Name).OrderBy(n => n), items.GetItems<EntityType>().Select(e => e.Name).OrderBy(n => n));

            foreach (Type cls in classes)
            {
                EntityType entity = items.GetItem<EntityType>("renranorModel." + cls.Name);
                // Only properties with the scalar attribute are compared. Properties without it
                // are skipped.
                var properties = cls.GetProperties().Select(p => new { p, a = (System.Data.Objects.DataClasses.EdmScalarPropertyAttribute)p.GetCustomAttributes(typeof(System.Data.Objects.DataClasses.EdmScalarPropertyAttribute), false).FirstOrDefault() }).Where(x => x.a != null).ToList();

                Assert.Equal(properties.Select(x => x.p.Name).OrderBy(n => n), entity.Properties.Select(p => p.Name).OrderBy(n => n));
                foreach (var x in properties)
                {
                    EdmProperty edm = entity.Properties[x.p.Name];
                    // Unwraps a type such as Guid? to Guid, because nullability is compared
                    // separately against the attribute's IsNullable.
                    Type clr = Nullable.GetUnderlyingType(x.p.PropertyType) ?? x.p.PropertyType;
                    // The message, such as "list.type", names the class and property that differ.
                    Assert.True(clr == ((PrimitiveType)edm.TypeUsage.EdmType).ClrEquivalentType, cls.Name + "." + x.p.Name);
                    Assert.True(x.a.IsNullable == edm.Nullable, cls.Name + "." + x.p.Name);
                    Assert.True(x.a.EntityKeyProperty == entity.KeyMembers.Contains(x.p.Name), cls.Name + "." + x.p.Name);
                }
            }
        }
    }
}
