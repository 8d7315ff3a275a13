// Placeholder for Microsoft's Silverlight.js, the script of the Silverlight browser plug-in, which can't be had.
