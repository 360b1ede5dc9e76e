/*
 * Contract looking up an object by name, optionally by kind and scope.
 */
namespace Resolution.Lookup {
	internal interface IResolver {
		cz.Bh1TuIddRV8uFPoi1wX Resolve(string name);

		cz.Bh1TuIddRV8uFPoi1wX Resolve(string name, xL8wfufUu2AN7abrOvi.ur2HJafkLivpM9EprBK kind, string scope);
	}
}
