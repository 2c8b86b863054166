/*
 * Sets up deserialization: one MappedDeserializer is bound as the Deserializer, given a
 * DefaultDeserializer, and then loaded with one deserializer per data type. BindDeserializers
 * fixes the order. The bindings come first, so each injector.Inject call that follows can resolve
 * Deserializer, SerializedObjectCreator and ReferenceTypeDeserializer, including the mapped
 * deserializer itself. The later steps then fill in that already-bound instance.
 */
namespace BravoNor.Core.Application
{
    using strange.extensions.injector.api;

    using BravoNor.Core.Serialization;
    using BravoNor.Engine.Components;
    using BravoNor.Engine.Components.Data;
    using BravoNor.Engine.Queries;

    public class DeserializationBinder
    {
        public static void BindDeserializers(IInjector injector)
        {
            MappedDeserializer mappedDeserializer = new MappedDeserializer();

            BindDeserializerDependencies(mappedDeserializer, injector);
            SetDefaultDeserializer(injector, mappedDeserializer);
            MapDeserializers(injector, mappedDeserializer);
        }

        private static void BindDeserializerDependencies(MappedDeserializer mappedDeserializer, IInjector injector)
        {
            injector.binder.Bind<Deserializer>().ToValue(mappedDeserializer);
            // ToSingleton makes the injector share one instance of each of these two types among
            // all objects that request it.
            injector.binder.Bind<SerializedObjectCreator>().ToSingleton();
            injector.binder.Bind<ReferenceTypeDeserializer>().ToSingleton();
        }
        private static void SetDefaultDeserializer(IInjector injector, MappedDeserializer mappedDeserializer)
        {
            DefaultDeserializer defaultDeserializer = new DefaultDeserializer();

            injector.Inject(defaultDeserializer);
            // Stored on the mapped deserializer as its DefaultDeserializer, separately from the
            // per-type map that MapDeserializers builds.
            mappedDeserializer.DefaultDeserializer = defaultDeserializer;
        }

        private static void MapDeserializers(IInjector injector, MappedDeserializer mappedDeserializer)
        {
            MapDeserializer<BravoNor.Engine.Entity, Serialization.Engine.EntityDeserializer>(
                mappedDeserializer, injector);
            MapDeserializer<EffectEntitiesDescriptor, Serialization.Components.EffectEntitiesDescriptorDeserializer>(
                mappedDeserializer, injector);
            MapDeserializer<ModifiableInt, Serialization.Components.Data.ModifiableIntDeserializer>(
                mappedDeserializer, injector);
            MapDeserializer<ModifiableCounterGroup, Serialization.Components.Data.ModifiableCounterGroupDeserializer>(
                mappedDeserializer, injector);
            // CompositeAllQuery and CompositeAnyQuery use the same deserializer class, but each
            // MapDeserializer call creates a separate instance of it.
            MapDeserializer<CompositeAllQuery, Serialization.Queries.CompositeQueryDeserializer>(
                mappedDeserializer, injector);
            MapDeserializer<CompositeAnyQuery, Serialization.Queries.CompositeQueryDeserializer>(
                mappedDeserializer, injector);
            MapDeserializer<Subtypes, Serialization.Components.SubtypesDeserializer>(mappedDeserializer, injector);
            MapDeserializer<Tags, Serialization.Components.TagsDeserializer>(mappedDeserializer, injector);
            MapDeserializer<EffectValueDescriptor, Serialization.Components.EffectValueDescriptorDeserializer>(mappedDeserializer, injector);
            MapDeserializer<ShowTriggeredIcon, Serialization.Components.ShowTriggeredIconDeserializer>(mappedDeserializer, injector);
        }

        /// <summary>
        /// T is the data type used as the key and D the deserializer mapped to it; D needs a
        /// parameterless constructor. D is injected before it is mapped, so it already holds its
        /// dependencies once registered.
        /// </summary>
        private static void MapDeserializer<T, D>(MappedDeserializer mappedDeserializer, IInjector injector) where D : Deserializer, new()
        {
            D deserializer = new D();
            injector.Inject(deserializer);

            mappedDeserializer.MapDeserializer<T>(deserializer);
        }
    }
}
