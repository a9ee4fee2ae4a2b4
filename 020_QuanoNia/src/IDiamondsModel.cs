using ObvaNia.Database;
using DiamondsLibrary;

namespace QuanoNia
{
	/// <summary>
	/// Diamonds model interface
	/// </summary>
	public interface IDiamondsModel : IGalreTiaModel
	{
		/// <summary>
		/// Current Diamonds structure
		/// </summary>
		Structure Model{ get; set; }
		/// <summary>
		/// Current settings
		/// </summary>
		DiamondsSettings Settings{ get; set; }
		/// <summary>
		/// Current database connection
		/// </summary>
		Database Database{ get; set; }
		
		/// <summary>
		/// Determines the buckling analysis for all buckling loadingcombinations, returns true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool BucklingAnalysis(int prref = 0);
		/// <summary>
		/// Determines the mass matrix, total mass of the structure, true on succcess
		/// </summary>
		/// <param name="totalmass"></param>
		/// <returns></returns>
		bool DetermineMassMatrix(out double[] totalmass, int prref = 0);
		/// <summary>
		/// Determines the global stiffness matrix, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool DetermineStiffnessMatrix(int prref = 0);

		/// <summary>
		/// Initializes all diamonds elements, returns true on succes
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool Initialize(int prref = 0);
		
		/// <summary>
		/// Executes the dynamic analysis, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool DynamicAnalysis(int prref = 0);

		/// <summary>
		/// Determines the modal analysis, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool ModalAnalysis(int prref = 0);

		/// <summary>
		/// Executes the seismic analysis, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool SeismicAnalysis(int prref = 0);

		/// <summary>
		/// Executes the static analysis, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool StaticAnalysis(int prref = 0);

		/// <summary>
		/// Determines the soil pressures, true on success
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool SoilCalculation(int prref = 0);

		/// <summary>
		/// Determines deformations (per modal model) with rayleigh damping
		/// </summary>
		/// <param name="loadcasestocalculate"></param>
		/// <returns></returns>
		bool DetermineTimeDeformations(bool[] loadcasestocalculate, bool immediately, int prref = 0);		
		
		/// <summary>
		/// Clears deformation results and variables
		/// </summary>
		void ClearTimeDeformations ();
		/// <summary>
		/// Determines load case combinations
		/// </summary>
		/// <param name="prref"></param>
		/// <returns></returns>
		bool DetermineTimeCombinations(int prref = 0);
	}

    
}
