#!/bin/sh
# Stand-in for the PDF reader (Foxit, Acrobat, Sumatra) named in Config/Reader.cfg: prints what it
# received, and appends it to the file named by PDFREADER_LOG when that is set.
echo "pdfreader: $*"
if [ -n "$PDFREADER_LOG" ]; then echo "$*" >> "$PDFREADER_LOG"; fi
