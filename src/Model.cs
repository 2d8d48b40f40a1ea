/*
 * Holds the editable display settings of a model asset on top of Asset. Each new Model starts in
 * millimetres, unmirrored, unmodified and fully opaque, and takes the next color from
 * default_colors. The source path itself becomes the first converted path, which format subclasses
 * may replace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;




namespace Media2DICOM
{
    public class Model : Asset
    {

        protected FileFormat type_;
        protected FileUnit unit_;

        [DisplayName("Unit")]
        public FileUnit unit { get { return unit_; } set { unit_ = value; } }

        protected bool is_mirrored;
        [DisplayName("Mirrored")]
        public bool mirrored { get { return is_mirrored; } set { is_mirrored = value; } }

        protected bool is_modified;
        [DisplayName("Modified")]
        public bool modified { get { return is_modified; } set { is_modified = value; } }

        protected float opacity_;
        [DisplayName("Opacity (0-1)")]
        public float opacity { get { return opacity_; } set { opacity_ = value; } }

        protected Color color_;
        [DisplayName("Color")]
        public Color color { get { return color_; } set { color_ = value; } }

        protected bool show_rgb;
        [DisplayName("RGB")]
        public bool include_rgb { get { return show_rgb; } set { show_rgb = value; } }

        /// <summary>
        /// Recomputed from the current color on every read.
        /// </summary>
        public CIELab color_cie_lab { get { return Converter.RGBtoLab(color_.R, color_.G, color_.B); } }

        public static List<Color> default_colors = new List<Color>
        {
            Color.Red, Color.Black, Color.White, Color.Blue,
            Color.Green, Color.Yellow, Color.Purple, Color.Orange,
            Color.Pink, Color.Brown
        };


        /// <summary>
        /// Shared by all Model instances: the first model gets Red, the tenth Brown and the
        /// eleventh Red again.
        /// </summary>
        private static int color_index = 0;

        public Model(string file_path) : base(file_path)
        {
            unit_ = FileUnit.mm;
            is_mirrored = false;
            is_modified = false;
            opacity = 1;
            int color_length = default_colors.Count;

            color = default_colors[color_index];
            color_index += 1;
            if (color_index >= color_length)
            {
                color_index = 0;
            }


            // Relies on Asset having created converted_paths. STL overwrites this entry with a
            // binary copy for ASCII input.
            this.converted_paths.Add(file_path);
        }
    }
}
