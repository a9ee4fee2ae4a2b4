/*
 * Holds one error message and its group, which EditModel.ClearErrors uses to remove matching
 * errors.
 */
namespace GalreTia.Gateway.Client {
    public class Error {    
        public ErrorGroup Group { get; set; }
        public string Description { get; set; }
    }
}
