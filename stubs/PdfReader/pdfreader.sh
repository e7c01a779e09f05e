#!/bin/sh
# Stand-in for the PDF reader (Foxit, Acrobat, Sumatra) named in Config/Reader.cfg: prints what it received.
echo "pdfreader: $*"
