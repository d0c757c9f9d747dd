/*
 * Turns each incoming block-subset mesh into a horizontal outline and republishes it. The
 * constructor subscribes to the mesh source with only next and completed handlers. Each non-empty
 * mesh is sliced by MeshZIntersector at its centre Z, wrapped with the same place in a
 * BlockSubsetAndPolygon2D and pushed through a Subject. Completion of the source completes that
 * Subject. Because a Subject does not replay, observers must subscribe before the source starts
 * emitting to see every polygon.
 */
using System;
using System.Reactive.Subjects;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGeometry;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Maths;

namespace MineSched.Logic.Outputs.CreateGeometry.GeometryGeneration
{
    public class BlockSubsetPolygonInPeriodGenerator : IObservable<IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod>>, IObserver<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>>
    {
        private readonly Subject<IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod>> polygonInPeriodSubject;

        public BlockSubsetPolygonInPeriodGenerator(IObservable<IPlaceOfWorkAndMesh<IBlockSubsetInPeriod>> meshGenerator)
        {
            polygonInPeriodSubject = new Subject<IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod>>();
            meshGenerator.Subscribe(OnNext, OnCompleted);
        }

        public IDisposable Subscribe(IObserver<IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod>> observer)
        {
            return polygonInPeriodSubject.Subscribe(observer);
        }

        private void OnNext(IPlaceOfWorkAndPolygon2D<IBlockSubsetInPeriod> value)
        {
            polygonInPeriodSubject.OnNext(value);
        }

        public void OnNext(IPlaceOfWorkAndMesh<IBlockSubsetInPeriod> value)
        {
            // Meshes without points are dropped, so no polygon is published for them.
            if (value.Mesh.Points.Count > 0)
            {
                Polygon2D pg = MeshZIntersector.Intersect(value.Mesh, value.Mesh.Centre.Z);
                var newValue = new BlockSubsetAndPolygon2D(value.Place, pg);
                OnNext(newValue);
            }
        }
        public void OnError(Exception error)
        {
            throw error;
        }
        public void OnCompleted()
        {
            polygonInPeriodSubject.OnCompleted();
        }

    }

}
