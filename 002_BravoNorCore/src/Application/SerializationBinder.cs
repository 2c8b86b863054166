/*
 * Registers one shared DefaultSerializer with the injector and then fills it with one serializer
 * per data type, so entities, modifiable values, tags, effect descriptors and entity queries are
 * all read and written through a single entry point. BindSerializers first binds the Serializer
 * and ReferenceTypeSerializer dependencies. It then creates each type's serializer, injects it and
 * maps it onto the shared instance. All three kinds of entity query share one serializer object.
 */
using BravoNor.Core.Serialization;
using BravoNor.Core.Serialization.Components;
using BravoNor.Core.Serialization.Components.Data;
using BravoNor.Core.Serialization.Engine;
using BravoNor.Core.Serialization.Queries;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Queries;
using strange.extensions.injector.api;

namespace BravoNor.Core.Application {
    public class SerializationBinder {
        /// <summary>
        /// The dependency bindings come first because each per-type serializer is injected as soon
        /// as it is built. Any injected Serializer or ReferenceTypeSerializer member it declares
        /// must already resolve to these bindings.
        /// </summary>
        public static void BindSerializers(IInjector injector) {
            DefaultSerializer defaultSerializer = new DefaultSerializer();
            MapSerializerDependencies(injector,defaultSerializer);
            MapSerializers(injector, defaultSerializer);
        }

        private static void MapSerializerDependencies(IInjector injector, DefaultSerializer defaultSerializer) {
            // ToValue binds this existing instance. Anything that asks the injector for a
            // Serializer gets the same DefaultSerializer that the per-type serializers are mapped
            // onto, not a fresh one.
            injector.binder.Bind<Serializer>().ToValue(defaultSerializer);
            // ToSingleton makes the injector build one ReferenceTypeSerializer on first request
            // and hand out that same one afterwards.
            injector.binder.Bind<ReferenceTypeSerializer>().ToSingleton();
        }

        private static void MapSerializers(IInjector injector,DefaultSerializer defaultSerializer) {
            MapSerializer<Entity, EntitySerializer>(defaultSerializer, injector);
            MapSerializer<ModifiableInt, ModifiableIntSerializer>(defaultSerializer, injector);
            MapSerializer<ModifiableCounterGroup, ModifiableCounterGroupSerializer>(defaultSerializer, injector);
            MapSerializer<EffectEntitiesDescriptor, EffectEntitiesDescriptorSerializer>(defaultSerializer, injector);
            MapSerializer<Subtypes, SubtypesSerializer>(defaultSerializer, injector);
            MapSerializer<Tags, TagsSerializer>(defaultSerializer, injector);
            MapSerializer<EffectValueDescriptor, EffectValueDescriptorSerializer>(defaultSerializer, injector);
            MapSerializer<ShowTriggeredIcon, ShowTriggeredIconSerializer>(defaultSerializer, injector);

            MapEntityQuerySerializers(injector, defaultSerializer);
        }

        private static void MapEntityQuerySerializers(IInjector injector, DefaultSerializer defaultSerializer) {
            // This serializer is built and injected by hand instead of through MapSerializer, so
            // one object handles EntityQuery, CompositeAnyQuery and CompositeAllQuery alike.
            EntityQuerySerializer entityQuerySerializer = new EntityQuerySerializer();
            injector.Inject(entityQuerySerializer);
            defaultSerializer.MapSerializer<EntityQuery>(entityQuerySerializer);
            defaultSerializer.MapSerializer<CompositeAnyQuery>(entityQuerySerializer);
            defaultSerializer.MapSerializer<CompositeAllQuery>(entityQuerySerializer);
        }

        /// <summary>
        /// Builds a new S on every call, so each mapped type gets its own serializer. The new()
        /// constraint allows the parameterless construction, and Inject fills its dependencies
        /// before it is registered under T.
        /// </summary>
        private static void MapSerializer<T, S>(DefaultSerializer defaultSerializer, IInjector injector) where S : Serializer, new() {
            S serializer = new S();
            injector.Inject(serializer);
            defaultSerializer.MapSerializer<T>(serializer);
        }
    }
}
