/*
 * Runs once on Start: it copies the LayerName sorting layer onto one renderer of this object,
 * picked by the AssigningTo value, so trails, particles or meshes sort among 2D sprites.
 */
using UnityEngine;

[AddComponentMenu("Setup/Assign To Layer")]
public class Assign2dLayer : MonoBehaviour {
    public AssignTo AssigningTo;
    public string LayerName = "PlayerArea";

    private void Start() {
        if (AssigningTo == AssignTo.Trail_Renderer) {
            // Each branch requires the matching component on this same object; with none attached
            // the lookup yields null and the next line cannot set the layer.
            var renderer = (TrailRenderer)gameObject.GetComponent(typeof(TrailRenderer));
            renderer.sortingLayerName = LayerName;
        }
        else if (AssigningTo == AssignTo.Particle_Emmiter) {
            var renderer = (ParticleRenderer)gameObject.GetComponent(typeof(ParticleRenderer));
            renderer.sortingLayerName = LayerName;
        }
        else if (AssigningTo == AssignTo.Mesh_Renderer) {
            var renderer = (MeshRenderer)gameObject.GetComponent(typeof(MeshRenderer));
            renderer.sortingLayerName = LayerName;
        }
        else if (AssigningTo == AssignTo.Particle_System) {
            // A particle system holds no sorting layer of its own, so the layer goes on the
            // Renderer of the same object.
            var renderer = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
            renderer.GetComponent<Renderer>().sortingLayerName = LayerName;
        }
    }
}
