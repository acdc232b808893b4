using System;
using LannoVel.Firmware;

namespace LannoVel.ViewModel
{
    /// <summary>
    /// A button that borrows the real button's template and default but is bound through a virtual
    /// slot recorded in the owner's action as a From/To pair.
    /// </summary>
    public class VirtualActionContext : ActionContext
    {      
        // Contextual constructors
        
        private readonly mt_button_names_t ownerButton;
        private readonly mt_button_names_t realButton;
               
        /// <summary>
        /// The base config starts with an undefined name and no delay; the name is filled only if
        /// the owner's action already maps realButton to a virtual slot.
        /// </summary>
        public VirtualActionContext(Device vm, mt_button_names_t owner, Model.Device.ButtonConfig config) : base(vm, new Model.Device.ButtonConfig
        (
            mt_button_names_t.mt_button_undefined,
            config.Template,
            config.Default,
            need_delay: false
        ))
        {
            ownerButton = owner;
            realButton = config.Name;
            var action = ViewModel.GetAction(ownerButton);
            var index = action.From.IndexOf(realButton);
            
            // action.From and action.To are parallel lists: index i in From maps to index i in To,
            // so both must always change together.
            if (index != -1) cfg.Name = action.To[index];
        }
        
        // Internals
                
        void Allocate()
        {
            // Already allocated; allocating again would claim a second virtual slot and orphan the
            // first.
            if (cfg.Name != mt_button_names_t.mt_button_undefined) return;
            
            cfg.Name = ViewModel.AllocateVirtualButton(RealName);
            // None free: no pair is recorded, and the Action setter refuses the change.
            if (cfg.Name == mt_button_names_t.mt_button_undefined) return;
            var action = ViewModel.GetAction(ownerButton);
            var index = action.From.IndexOf(realButton);
            // No existing pair for realButton, so append to both lists to keep them the same
            // length.
            if (index == -1)
            {
                action.From.Add(realButton);
                action.To.Add(Config.Name);
            }
            else
            {
                action.From[index] = realButton;
                action.To[index] = Config.Name;
            }
        }
        
        void Release()
        {
            // Nothing allocated, so there is no slot to hand back or pair to remove.
            if (cfg.Name == mt_button_names_t.mt_button_undefined) return;
            ViewModel.ReleaseVirtualButton(Name);
            var action = ViewModel.GetAction(ownerButton);
            var index = action.From.IndexOf(realButton);
            if (index != -1)
            {
                action.From.RemoveAt(index);
                action.To.RemoveAt(index);
            }
            // Resetting the name lets a later Allocate claim a fresh slot.
            this.cfg.Name = mt_button_names_t.mt_button_undefined;
        }
        
        // Interface
        
        public override mt_button_names_t RealName => ownerButton;
        
        public override void SetButtonFunction(string function)
        {
            // A slot must exist before the base class stores the function under Name.
            Allocate();
            base.SetButtonFunction(function);
        }

        public override Model.ButtonRepresentation Action
        {
            get => ViewModel.GetAction(Name);
            set
            {
                // Allocate first so Name is a real virtual button when the action is added.
                Allocate();
                if (Name == mt_button_names_t.mt_button_undefined)
                {
                    Target.Instance.MessageBox("CanChangeErrorCaption", "CanChangeErrorNoSpaceLeftOnDevice");
                }
                else if (ViewModel.AddAction(Name, value))
                {
                    UpdateGUI(null, null);
                }
                else if (!ViewModel.HasAction(Name))
                {
                    // When the add fails and no action stands under Name, the slot allocated for
                    // it and its pair are dropped.
                    Release();
                }
            }
        }
    }
}
